/*
 * Converts text between full-width and half-width forms one character at a time, and pulls digits
 * out of text. Each converter copies the string to a char array, replaces only the characters
 * listed in its switch, and builds a new string of the same length, so every other character
 * passes through untouched. The extraction methods keep digits of both widths. TexttoNumText and
 * TexttoNumTextOneValue chain an extractor, ToNumNarrow and a leading-zero trim to turn free text
 * into a plain half-width number string. No method keeps state between calls.
 */
namespace MyLibrary
{
    /// <summary>
    /// Every method here is static and returns its argument unchanged when it is null or empty, so
    /// a null input gives null back rather than an empty string.
    /// </summary>
    public class MyStrConv
    {
        //-------------------------------------
        //全角→半角（数字）　2012/2/3
        public static string ToNumNarrow(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // Working on a char array lets each position be replaced in place. The loop never
            // inserts or removes a character, so the result has the input's length and every
            // character keeps its index; for example, "No.１２" becomes "No.12".
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Only the ten full-width digits are matched; full-width letters, signs and all
                // other characters fall to default and stay as they are.
                switch (chars[i])
                {
                    case '０': chars[i] = '0'; break;
                    case '１': chars[i] = '1'; break;
                    case '２': chars[i] = '2'; break;
                    case '３': chars[i] = '3'; break;
                    case '４': chars[i] = '4'; break;
                    case '５': chars[i] = '5'; break;
                    case '６': chars[i] = '6'; break;
                    case '７': chars[i] = '7'; break;
                    case '８': chars[i] = '8'; break;
                    case '９': chars[i] = '9'; break;
                    default: break;
                }
            }
            string text2 = new string(chars);
            return text2;
        }

        //半角→全角（数字）
        public static string ToNumWide(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            // This mirrors ToNumNarrow in the other direction. For text that holds no full-width
            // digits to begin with, ToNumNarrow undoes it exactly: "Room 12" becomes "Room １２" and
            // then "Room 12" again.
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                switch (chars[i])
                {
                    case '0': chars[i] = '０'; break;
                    case '1': chars[i] = '１'; break;
                    case '2': chars[i] = '２'; break;
                    case '3': chars[i] = '３'; break;
                    case '4': chars[i] = '４'; break;
                    case '5': chars[i] = '５'; break;
                    case '6': chars[i] = '６'; break;
                    case '7': chars[i] = '７'; break;
                    case '8': chars[i] = '８'; break;
                    case '9': chars[i] = '９'; break;
                    default: break;
                }
            }
            string text2 = new string(chars);
            return text2;
        }

        //全角→半角（アルファベット）
        public static string ToLetterNarrow(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Each case maps one full-width Latin letter to its ASCII form, with upper and
                // lower case kept apart, so case never changes: "Ｐｃ" becomes "Pc". Full-width
                // digits and symbols are left alone here.
                switch (chars[i])
                {
                    case 'Ａ': chars[i] = 'A'; break;
                    case 'ａ': chars[i] = 'a'; break;
                    case 'Ｂ': chars[i] = 'B'; break;
                    case 'ｂ': chars[i] = 'b'; break;
                    case 'Ｃ': chars[i] = 'C'; break;
                    case 'ｃ': chars[i] = 'c'; break;
                    case 'Ｄ': chars[i] = 'D'; break;
                    case 'ｄ': chars[i] = 'd'; break;
                    case 'Ｅ': chars[i] = 'E'; break;
                    case 'ｅ': chars[i] = 'e'; break;
                    case 'Ｆ': chars[i] = 'F'; break;
                    case 'ｆ': chars[i] = 'f'; break;
                    case 'Ｇ': chars[i] = 'G'; break;
                    case 'ｇ': chars[i] = 'g'; break;
                    case 'Ｈ': chars[i] = 'H'; break;
                    case 'ｈ': chars[i] = 'h'; break;
                    case 'Ｉ': chars[i] = 'I'; break;
                    case 'ｉ': chars[i] = 'i'; break;
                    case 'Ｊ': chars[i] = 'J'; break;
                    case 'ｊ': chars[i] = 'j'; break;
                    case 'Ｋ': chars[i] = 'K'; break;
                    case 'ｋ': chars[i] = 'k'; break;
                    case 'Ｌ': chars[i] = 'L'; break;
                    case 'ｌ': chars[i] = 'l'; break;
                    case 'Ｍ': chars[i] = 'M'; break;
                    case 'ｍ': chars[i] = 'm'; break;
                    case 'Ｎ': chars[i] = 'N'; break;
                    case 'ｎ': chars[i] = 'n'; break;
                    case 'Ｏ': chars[i] = 'O'; break;
                    case 'ｏ': chars[i] = 'o'; break;
                    case 'Ｐ': chars[i] = 'P'; break;
                    case 'ｐ': chars[i] = 'p'; break;
                    case 'Ｑ': chars[i] = 'Q'; break;
                    case 'ｑ': chars[i] = 'q'; break;
                    case 'Ｒ': chars[i] = 'R'; break;
                    case 'ｒ': chars[i] = 'r'; break;
                    case 'Ｓ': chars[i] = 'S'; break;
                    case 'ｓ': chars[i] = 's'; break;
                    case 'Ｔ': chars[i] = 'T'; break;
                    case 'ｔ': chars[i] = 't'; break;
                    case 'Ｕ': chars[i] = 'U'; break;
                    case 'ｕ': chars[i] = 'u'; break;
                    case 'Ｖ': chars[i] = 'V'; break;
                    case 'ｖ': chars[i] = 'v'; break;
                    case 'Ｗ': chars[i] = 'W'; break;
                    case 'ｗ': chars[i] = 'w'; break;
                    case 'Ｘ': chars[i] = 'X'; break;
                    case 'ｘ': chars[i] = 'x'; break;
                    case 'Ｙ': chars[i] = 'Y'; break;
                    case 'ｙ': chars[i] = 'y'; break;
                    case 'Ｚ': chars[i] = 'Z'; break;
                    case 'ｚ': chars[i] = 'z'; break;
                    default: break;
                }
            }
            string text2 = new string(chars);
            return text2;
        }

        //半角→全角（アルファベット）
        public static string ToLetterWide(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // This is the reverse table of ToLetterNarrow for the 52 ASCII letters. Digits,
                // spaces and punctuation are not touched, so "ab 1" becomes "ａｂ 1".
                switch (chars[i])
                {
                    case 'A': chars[i] = 'Ａ'; break;
                    case 'a': chars[i] = 'ａ'; break;
                    case 'B': chars[i] = 'Ｂ'; break;
                    case 'b': chars[i] = 'ｂ'; break;
                    case 'C': chars[i] = 'Ｃ'; break;
                    case 'c': chars[i] = 'ｃ'; break;
                    case 'D': chars[i] = 'Ｄ'; break;
                    case 'd': chars[i] = 'ｄ'; break;
                    case 'E': chars[i] = 'Ｅ'; break;
                    case 'e': chars[i] = 'ｅ'; break;
                    case 'F': chars[i] = 'Ｆ'; break;
                    case 'f': chars[i] = 'ｆ'; break;
                    case 'G': chars[i] = 'Ｇ'; break;
                    case 'g': chars[i] = 'ｇ'; break;
                    case 'H': chars[i] = 'Ｈ'; break;
                    case 'h': chars[i] = 'ｈ'; break;
                    case 'I': chars[i] = 'Ｉ'; break;
                    case 'i': chars[i] = 'ｉ'; break;
                    case 'J': chars[i] = 'Ｊ'; break;
                    case 'j': chars[i] = 'ｊ'; break;
                    case 'K': chars[i] = 'Ｋ'; break;
                    case 'k': chars[i] = 'ｋ'; break;
                    case 'L': chars[i] = 'Ｌ'; break;
                    case 'l': chars[i] = 'ｌ'; break;
                    case 'M': chars[i] = 'Ｍ'; break;
                    case 'm': chars[i] = 'ｍ'; break;
                    case 'N': chars[i] = 'Ｎ'; break;
                    case 'n': chars[i] = 'ｎ'; break;
                    case 'O': chars[i] = 'Ｏ'; break;
                    case 'o': chars[i] = 'ｏ'; break;
                    case 'P': chars[i] = 'Ｐ'; break;
                    case 'p': chars[i] = 'ｐ'; break;
                    case 'Q': chars[i] = 'Ｑ'; break;
                    case 'q': chars[i] = 'ｑ'; break;
                    case 'R': chars[i] = 'Ｒ'; break;
                    case 'r': chars[i] = 'ｒ'; break;
                    case 'S': chars[i] = 'Ｓ'; break;
                    case 's': chars[i] = 'ｓ'; break;
                    case 'T': chars[i] = 'Ｔ'; break;
                    case 't': chars[i] = 'ｔ'; break;
                    case 'U': chars[i] = 'Ｕ'; break;
                    case 'u': chars[i] = 'ｕ'; break;
                    case 'V': chars[i] = 'Ｖ'; break;
                    case 'v': chars[i] = 'ｖ'; break;
                    case 'W': chars[i] = 'Ｗ'; break;
                    case 'w': chars[i] = 'ｗ'; break;
                    case 'X': chars[i] = 'Ｘ'; break;
                    case 'x': chars[i] = 'ｘ'; break;
                    case 'Y': chars[i] = 'Ｙ'; break;
                    case 'y': chars[i] = 'ｙ'; break;
                    case 'Z': chars[i] = 'Ｚ'; break;
                    case 'z': chars[i] = 'ｚ'; break;
                    default: break;
                }
            }
            string text2 = new string(chars);
            return text2;
        }

        //全角→半角（記号）
        public static string ToSymbolNarrow(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Several full-width marks share one target: the three dash-like characters all
                // give '-', and both curly double quotes give '"'. The original mark therefore
                // cannot be recovered from the result.
                switch (chars[i])
                {
                    case '！': chars[i] = '!'; break;
                    case '＠': chars[i] = '@'; break;
                    case '＃': chars[i] = '#'; break;
                    case '＄': chars[i] = '$'; break;
                    case '％': chars[i] = '%'; break;
                    case '＾': chars[i] = '^'; break;
                    case '＆': chars[i] = '&'; break;
                    case '＊': chars[i] = '*'; break;
                    case '（': chars[i] = '('; break;
                    case '）': chars[i] = ')'; break;
                    case '＿': chars[i] = '_'; break;
                    case '＝': chars[i] = '='; break;
                    case '＋': chars[i] = '+'; break;
                    case '［': chars[i] = '['; break;
                    case '］': chars[i] = ']'; break;
                    case '｛': chars[i] = '{'; break;
                    case '｝': chars[i] = '}'; break;
                    case '；': chars[i] = ';'; break;
                    case '：': chars[i] = ':'; break;
                    case '，': chars[i] = ','; break;
                    case '．': chars[i] = '.'; break;
                    case '／': chars[i] = '/'; break;
                    case '＜': chars[i] = '<'; break;
                    case '＞': chars[i] = '>'; break;
                    case '？': chars[i] = '?'; break;
                    // The full-width yen sign becomes a backslash, and ToSymbolWide turns a
                    // backslash back into the full-width yen sign.
                    case '￥': chars[i] = '\\'; break;
                    case '｜': chars[i] = '|'; break;
                    // The middle dot and the corner brackets map to their half-width katakana
                    // forms, not to ASCII characters.
                    case '・': chars[i] = '･'; break;
                    case '－': chars[i] = '-'; break;
                    case '―': chars[i] = '-'; break;
                    case '‐': chars[i] = '-'; break;
                    case '「': chars[i] = '｢'; break;
                    case '」': chars[i] = '｣'; break;
                    case '’': chars[i] = '\''; break;     //'
                    // The full-width space maps to the ASCII space, and ToSymbolWide maps it back.
                    case '　': chars[i] = ' '; break;
                    case '”': chars[i] = '"'; break;
                    case '“': chars[i] = '"'; break;
                    case '｀': chars[i] = '`'; break;
                    case '～': chars[i] = '~'; break;
                    default: break;
                }
            }
            string text2 = new string(chars);
            return text2;
        }

        //半角→全角（記号）
        public static string ToSymbolWide(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Unlike ToSymbolNarrow, each half-width symbol here has exactly one target: '-'
                // becomes '－' and '"' becomes the closing quote '”'. Narrowing and then widening
                // therefore turns '―' and '‐' into '－', and '“' into '”'.
                switch (chars[i])
                {
                    case '`': chars[i] = '｀'; break;
                    case '~': chars[i] = '～'; break;
                    case '!': chars[i] = '！'; break;
                    case '@': chars[i] = '＠'; ; break;
                    case '#': chars[i] = '＃'; break;
                    case '$': chars[i] = '＄'; break;
                    case '%': chars[i] = '％'; break;
                    case '^': chars[i] = '＾'; break;
                    case '&': chars[i] = '＆'; break;
                    case '*': chars[i] = '＊'; break;
                    case '(': chars[i] = '（'; break;
                    case ')': chars[i] = '）'; break;
                    case '_': chars[i] = '＿'; break;
                    case '=': chars[i] = '＝'; break;
                    case '+': chars[i] = '＋'; break;
                    case '[': chars[i] = '［'; break;
                    case ']': chars[i] = '］'; break;
                    case '{': chars[i] = '｛'; break;
                    case '}': chars[i] = '｝'; break;
                    case ';': chars[i] = '；'; break;
                    case ':': chars[i] = '：'; break;
                    case '\'': chars[i] = '’'; break;       //'
                    case ',': chars[i] = '，'; break;
                    case '.': chars[i] = '．'; break;
                    case '/': chars[i] = '／'; break;
                    case '<': chars[i] = '＜'; break;
                    case '>': chars[i] = '＞'; break;
                    case '?': chars[i] = '？'; break;
                    case '\\': chars[i] = '￥'; break;
                    case '|': chars[i] = '｜'; break;
                    case '･': chars[i] = '・'; break;
                    // The ASCII space is widened too, so all spacing in the text becomes
                    // full-width spaces.
                    case ' ': chars[i] = '　'; break;
                    case '"': chars[i] = '”'; break;      //"
                    case '-': chars[i] = '－'; break;
                    // The half-width corner brackets and middle dot widen back to '「', '」' and
                    // '・', which reverses what ToSymbolNarrow produces for them.
                    case '｢': chars[i] = '「'; break;
                    case '｣': chars[i] = '」'; break;
                    default: break;
                }
            }
            string text2 = new string(chars);
            return text2;
        }

        //数値だけの文字列を抽出する
        public static string NumSubstring(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            char[] chars = text.ToCharArray();
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            // Every digit of either width is appended in its original width and order, and all
            // other characters are dropped, so separate groups run together: "a1ｂ２-3" gives "1２3".
            // Non-empty text with no digits gives an empty string, not the input.
            for (int i = 0; i < chars.Length; i++)
            {
                switch (chars[i])
                {

                    // Full-width digits are kept full-width here. Their width changes only later,
                    // when TexttoNumText passes the result through ToNumNarrow.
                    case '０': value.Append('０'); break;
                    case '１': value.Append('１'); break;
                    case '２': value.Append('２'); break;
                    case '３': value.Append('３'); break;
                    case '４': value.Append('４'); break;
                    case '５': value.Append('５'); break;
                    case '６': value.Append('６'); break;
                    case '７': value.Append('７'); break;
                    case '８': value.Append('８'); break;
                    case '９': value.Append('９'); break;
                    case '0': value.Append('0'); break;
                    case '1': value.Append('1'); break;
                    case '2': value.Append('2'); break;
                    case '3': value.Append('3'); break;
                    case '4': value.Append('4'); break;
                    case '5': value.Append('5'); break;
                    case '6': value.Append('6'); break;
                    case '7': value.Append('7'); break;
                    case '8': value.Append('8'); break;
                    case '9': value.Append('9'); break;
                    default: break;
                }
            }
            return value.ToString();
        }

        //数値だけの文字列１つを抽出する
        public static string NumSubstringOneValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            char[] chars = text.ToCharArray();
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            // checkt turns true at the first digit. checkt2 turns true at the first non-digit
            // after that, and the test after the switch then leaves the loop, so only the first
            // run of consecutive digits is kept.
            bool checkt = false;
            bool checkt2 = false;
            for (int i = 0; i < chars.Length; i++)
            {
                switch (chars[i])
                {
                    case '０': checkt = true; value.Append('０'); break;
                    case '１': checkt = true; value.Append('１'); break;
                    case '２': checkt = true; value.Append('２'); break;
                    case '３': checkt = true; value.Append('３'); break;
                    case '４': checkt = true; value.Append('４'); break;
                    case '５': checkt = true; value.Append('５'); break;
                    case '６': checkt = true; value.Append('６'); break;
                    case '７': checkt = true; value.Append('７'); break;
                    case '８': checkt = true; value.Append('８'); break;
                    case '９': checkt = true; value.Append('９'); break;
                    case '0': checkt = true; value.Append('0'); break;
                    case '1': checkt = true; value.Append('1'); break;
                    case '2': checkt = true; value.Append('2'); break;
                    case '3': checkt = true; value.Append('3'); break;
                    case '4': checkt = true; value.Append('4'); break;
                    case '5': checkt = true; value.Append('5'); break;
                    case '6': checkt = true; value.Append('6'); break;
                    case '7': checkt = true; value.Append('7'); break;
                    case '8': checkt = true; value.Append('8'); break;
                    case '9': checkt = true; value.Append('9'); break;
                    // Non-digits before the first digit are skipped because checkt is still false.
                    // For "No.12-34", the scan skips "No.", collects "12" and stops at '-',
                    // returning "12". Digits of both widths count as one run, so "１2x3" gives
                    // "１2".
                    default: if (checkt) { checkt2 = true; } break;
                }
                if (checkt2) { break; }
            }
            return value.ToString();
        }

        //テキストから数値を返す、最初の値を返す（最小値）
        public static string TexttoNumText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            // All digits in the text are joined, not only the first group, so "a12b34" gives
            // "1234". TexttoNumTextOneValue is the variant that keeps only the first group.
            string textt;
            // Digits are first collected in mixed widths and then made half-width, because
            // leading zeros are trimmed in the half-width form. For example, "No.０１2" becomes
            // "012" and then "12".
            textt = NumSubstring(text);
            textt = ToNumNarrow(textt);
            // If there are no digits, the result is an empty string rather than a number.
            if (textt ==  "") { return textt; }
            // Leading zeros are removed, with no int limit on the length. For example, "007"
            // gives "7" and "000" gives "0".
            textt = textt.TrimStart('0');
            return textt == "" ? "0" : textt;
        }

        /// <summary>
        /// Follows the same steps as TexttoNumText but extracts through NumSubstringOneValue, so
        /// only the first run of digits counts. For example, "No.００7 and 9" gives "００7", then
        /// "007", then "7".
        /// </summary>
        public static string TexttoNumTextOneValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            string textt;
            textt = NumSubstringOneValue(text);
            textt = ToNumNarrow(textt);
            // Text with no digits gives an empty string. Otherwise the leading zeros of the first
            // run are removed, and a run of only zeros becomes "0": "x00y" gives "00", which trims
            // to empty and is returned as "0".
            if (textt == "") { return textt; }
            textt = textt.TrimStart('0');
            return textt == "" ? "0" : textt;
        }
    }
}
