/*
 * Encrypts or decrypts bytes with RC4: the key shuffles a 256-entry state, which then yields a
 * keystream XORed onto the data, so applying the same key twice restores the input.
 */
namespace App.Cryptography
{
	public class Rc4Cipher
	{
		public static byte[] Rc4Transform(byte[] key, byte[] data)
		{
			int[] keyBytes = new int[256];
			int[] state = new int[256];
			byte[] result = new byte[data.Length];
			int i = 0;
			while (i < 256)
			{
				// An empty key makes this modulo throw.
				keyBytes[i] = key[i % key.Length];
				state[i] = i;
				i++;
			}
			i = 0;
			int j = 0;
			while (i < 256)
			{
				j = (j + state[i] + keyBytes[i]) % 256;
				int temp = state[i];
				state[i] = state[j];
				state[j] = temp;
				i++;
			}
			i = (j = 0);
			int k = 0;
			while (i < data.Length)
			{
				k++;
				k %= 256;
				j += state[k];
				j %= 256;
				int swap = state[k];
				state[k] = state[j];
				state[j] = swap;
				// The keystream byte is indexed by the two swapped entries' sum mod 256.
				int keyStreamByte = state[(state[k] + state[j]) % 256];
				result[i] = (byte)(data[i] ^ keyStreamByte);
				i++;
			}
			return result;
		}

		public static byte[] Transform(byte[] key, byte[] data)
		{
			return Rc4Transform(key, data);
		}
	}
}
