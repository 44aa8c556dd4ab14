/*
 * Masks an account's email and phone for display: the email keeps the first two characters of its
 * name and its domain, the phone keeps its last digits and puts the mask in place of the others.
 */
using System.Text;

namespace RalvoTo
{
    public static class Utils
    {
        public static string MaskEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return string.Empty;
            }
            int at = email.IndexOf('@');
            int nameLength = at < 0 ? email.Length : at;
            int shown = System.Math.Min(2, nameLength);
            return email.Substring(0, shown) + new string('*', nameLength - shown) + email.Substring(nameLength);
        }

        public static string MaskPhone(string phone, int visibleDigits, string mask)
        {
            if (string.IsNullOrEmpty(phone))
            {
                return string.Empty;
            }
            int hidden = System.Math.Max(0, phone.Length - visibleDigits);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < hidden; i++)
            {
                builder.Append(mask);
            }
            return builder.Append(phone.Substring(hidden)).ToString();
        }
    }
}
