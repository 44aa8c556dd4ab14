/*
 * The project keeps its literals hidden, and by its own rule nothing here decodes them: dma and
 * Decode hand every literal back exactly as written. Texts that stay hidden show as written, and
 * keys built from them match only other keys built the same way.
 */
namespace GunnyClient
{
    public static class StringDecoder
    {
        public static string dma(string text)
        {
            return text;
        }

        public static string Decode(string text)
        {
            return text;
        }
    }
}
