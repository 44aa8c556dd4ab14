/*
 * The project keeps its literals hidden, and by its own rule nothing here decodes them: Decode
 * hands every literal back exactly as written. Texts that stay hidden show as written, and keys
 * built from them match only other keys built the same way.
 */
namespace GunnyClient
{
    public static class StringDecoder
    {
        public static string Decode(string text)
        {
            return text;
        }
    }
}
