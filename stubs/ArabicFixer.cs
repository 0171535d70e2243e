// Replacement for the ArabicSupport plug-in: shapes Arabic text for a left-to-right renderer, written from the Unicode tables.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
    public class ArabicFixer
    {
        // Letter, then its isolated, final, initial and medial presentation forms (0 = none).
        // Four forms = dual-joining, two = right-joining, one = non-joining.
        static readonly int[] FormTable =
        {
            0x0621, 0xFE80, 0, 0, 0,
            0x0622, 0xFE81, 0xFE82, 0, 0,       0x0623, 0xFE83, 0xFE84, 0, 0,
            0x0624, 0xFE85, 0xFE86, 0, 0,       0x0625, 0xFE87, 0xFE88, 0, 0,
            0x0626, 0xFE89, 0xFE8A, 0xFE8B, 0xFE8C, 0x0627, 0xFE8D, 0xFE8E, 0, 0,
            0x0628, 0xFE8F, 0xFE90, 0xFE91, 0xFE92, 0x0629, 0xFE93, 0xFE94, 0, 0,
            0x062A, 0xFE95, 0xFE96, 0xFE97, 0xFE98, 0x062B, 0xFE99, 0xFE9A, 0xFE9B, 0xFE9C,
            0x062C, 0xFE9D, 0xFE9E, 0xFE9F, 0xFEA0, 0x062D, 0xFEA1, 0xFEA2, 0xFEA3, 0xFEA4,
            0x062E, 0xFEA5, 0xFEA6, 0xFEA7, 0xFEA8, 0x062F, 0xFEA9, 0xFEAA, 0, 0,
            0x0630, 0xFEAB, 0xFEAC, 0, 0,       0x0631, 0xFEAD, 0xFEAE, 0, 0,
            0x0632, 0xFEAF, 0xFEB0, 0, 0,       0x0633, 0xFEB1, 0xFEB2, 0xFEB3, 0xFEB4,
            0x0634, 0xFEB5, 0xFEB6, 0xFEB7, 0xFEB8, 0x0635, 0xFEB9, 0xFEBA, 0xFEBB, 0xFEBC,
            0x0636, 0xFEBD, 0xFEBE, 0xFEBF, 0xFEC0, 0x0637, 0xFEC1, 0xFEC2, 0xFEC3, 0xFEC4,
            0x0638, 0xFEC5, 0xFEC6, 0xFEC7, 0xFEC8, 0x0639, 0xFEC9, 0xFECA, 0xFECB, 0xFECC,
            0x063A, 0xFECD, 0xFECE, 0xFECF, 0xFED0, 0x0641, 0xFED1, 0xFED2, 0xFED3, 0xFED4,
            0x0642, 0xFED5, 0xFED6, 0xFED7, 0xFED8, 0x0643, 0xFED9, 0xFEDA, 0xFEDB, 0xFEDC,
            0x0644, 0xFEDD, 0xFEDE, 0xFEDF, 0xFEE0, 0x0645, 0xFEE1, 0xFEE2, 0xFEE3, 0xFEE4,
            0x0646, 0xFEE5, 0xFEE6, 0xFEE7, 0xFEE8, 0x0647, 0xFEE9, 0xFEEA, 0xFEEB, 0xFEEC,
            0x0648, 0xFEED, 0xFEEE, 0, 0,       0x0649, 0xFEEF, 0xFEF0, 0xFBE8, 0xFBE9,
            0x064A, 0xFEF1, 0xFEF2, 0xFEF3, 0xFEF4,
            // Persian / Urdu letters (Presentation Forms-A)
            0x0671, 0xFB50, 0xFB51, 0, 0,       0x0679, 0xFB66, 0xFB67, 0xFB68, 0xFB69,
            0x067E, 0xFB56, 0xFB57, 0xFB58, 0xFB59, 0x0686, 0xFB7A, 0xFB7B, 0xFB7C, 0xFB7D,
            0x0688, 0xFB88, 0xFB89, 0, 0,       0x0691, 0xFB8C, 0xFB8D, 0, 0,
            0x0698, 0xFB8A, 0xFB8B, 0, 0,       0x06A9, 0xFB8E, 0xFB8F, 0xFB90, 0xFB91,
            0x06AF, 0xFB92, 0xFB93, 0xFB94, 0xFB95, 0x06BE, 0xFBAA, 0xFBAB, 0xFBAC, 0xFBAD,
            0x06C1, 0xFBA6, 0xFBA7, 0xFBA8, 0xFBA9, 0x06CC, 0xFBFC, 0xFBFD, 0xFBFE, 0xFBFF,
            0x06D2, 0xFBAE, 0xFBAF, 0, 0,
        };

        // Alef variant after lam -> isolated lam-alef ligature (the final form is the next code point).
        static readonly Dictionary<char, char> LamAlef = new Dictionary<char, char>
        {
            { '\u0622', '\uFEF5' }, { '\u0623', '\uFEF7' }, { '\u0625', '\uFEF9' }, { '\u0627', '\uFEFB' },
        };

        const string Mirrors = "()[]{}<>\u00AB\u00BB\u2039\u203A";
        const string NumberAffixes = "%$#\u00B0\u066A\u20AC\u00A3\u00A5\u2030";
        const int U = 0, R = 1, D = 2, C = 3, T = 4;

        static readonly Dictionary<char, char[]> Forms = BuildForms();

        static Dictionary<char, char[]> BuildForms()
        {
            var d = new Dictionary<char, char[]>();
            for (int i = 0; i < FormTable.Length; i += 5)
                d[(char)FormTable[i]] = new[] { (char)FormTable[i + 1], (char)FormTable[i + 2], (char)FormTable[i + 3], (char)FormTable[i + 4] };
            return d;
        }

        public static string Fix(string str)
        {
            return Fix(str, false, false);
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str) || !HasArabic(str)) return str;
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++) lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
            return string.Join("\n", lines);
        }

        static string FixLine(string line, bool showTashkeel, bool hindu)
        {
            string cr = "";
            if (line.EndsWith("\r")) { cr = "\r"; line = line.Substring(0, line.Length - 1); }
            if (hindu)
            {
                char[] a = line.ToCharArray();
                for (int i = 0; i < a.Length; i++) if (a[i] >= '0' && a[i] <= '9') a[i] = (char)(a[i] - '0' + 0x0660);
                line = new string(a);
            }
            if (!HasArabic(line)) return line + cr;
            return Reorder(Shape(line, showTashkeel)) + cr;
        }

        static bool InArabicRange(char c)
        {
            return (c >= 0x0600 && c <= 0x06FF) || (c >= 0x0750 && c <= 0x077F) || (c >= 0x08A0 && c <= 0x08FF)
                || (c >= 0xFB50 && c <= 0xFDFF) || (c >= 0xFE70 && c <= 0xFEFF);
        }

        static bool IsRtlLetter(char c)
        {
            return (InArabicRange(c) || (c >= 0x0590 && c <= 0x05FF) || (c >= 0xFB1D && c <= 0xFB4F)) && char.IsLetter(c);
        }

        static bool HasArabic(string s)
        {
            foreach (char c in s) if (InArabicRange(c) && char.IsLetter(c)) return true;
            return false;
        }

        static bool IsMark(char c)
        {
            UnicodeCategory k = char.GetUnicodeCategory(c);
            return k == UnicodeCategory.NonSpacingMark || k == UnicodeCategory.EnclosingMark || k == UnicodeCategory.SpacingCombiningMark;
        }

        static bool IsTashkeel(char c)
        {
            return c >= 0x0610 && c <= 0x06FF && char.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark;
        }

        static int JoinType(char c)
        {
            char[] f;
            if (Forms.TryGetValue(c, out f)) return f[2] != 0 ? D : f[1] != 0 ? R : U;
            if (c == '\u0640' || c == '\u200D') return C;
            if (c == '\u200C') return U;
            UnicodeCategory k = char.GetUnicodeCategory(c);
            return k == UnicodeCategory.NonSpacingMark || k == UnicodeCategory.EnclosingMark || k == UnicodeCategory.Format ? T : U;
        }

        static int Neighbour(string s, int i, int step)
        {
            for (i += step; i >= 0 && i < s.Length; i += step) if (JoinType(s[i]) != T) return i;
            return -1;
        }

        static string Shape(string s, bool keepMarks)
        {
            var sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                char[] f;
                if (!Forms.TryGetValue(c, out f))
                {
                    if (keepMarks || !IsTashkeel(c)) sb.Append(c);
                    continue;
                }
                int p = Neighbour(s, i, -1), n = Neighbour(s, i, 1);
                int pt = p < 0 ? U : JoinType(s[p]), nt = n < 0 ? U : JoinType(s[n]);
                bool joinPrev = f[1] != 0 && (pt == D || pt == C);
                char lig;
                if (c == '\u0644' && n >= 0 && LamAlef.TryGetValue(s[n], out lig))
                {
                    sb.Append(joinPrev ? (char)(lig + 1) : lig);
                    for (int k = i + 1; k < n; k++) if (keepMarks || !IsTashkeel(s[k])) sb.Append(s[k]);
                    i = n;
                    continue;
                }
                bool joinNext = f[2] != 0 && (nt == D || nt == R || nt == C);
                sb.Append(joinPrev ? (joinNext ? f[3] : f[1]) : (joinNext ? f[2] : f[0]));
            }
            return sb.ToString();
        }

        // Visual order for a right-to-left line: clusters (a base with its marks) are reversed,
        // except runs of left-to-right text (Latin, digits and the neutrals between them).
        static string Reorder(string s)
        {
            var clusters = new List<string>();
            var kinds = new List<int>(); // 0 neutral, 1 rtl, 2 ltr, 3 digit
            for (int i = 0; i < s.Length;)
            {
                int start = i;
                if (char.IsHighSurrogate(s[i]) && i + 1 < s.Length && char.IsLowSurrogate(s[i + 1])) i += 2; else i++;
                while (i < s.Length && IsMark(s[i])) i++;
                clusters.Add(s.Substring(start, i - start));
                char c = s[start];
                kinds.Add(IsRtlLetter(c) ? 1 : char.IsDigit(c) ? 3 : char.IsLetterOrDigit(s, start) ? 2 : 0);
            }
            int count = clusters.Count;
            for (int i = 0; i < count; i++) // %, $, ... stuck to a number travel with it
                if (kinds[i] == 0 && clusters[i].Length == 1 && NumberAffixes.IndexOf(clusters[i][0]) >= 0
                    && ((i > 0 && kinds[i - 1] == 3) || (i + 1 < count && kinds[i + 1] == 3)))
                    kinds[i] = 2;

            var sb = new StringBuilder(s.Length);
            int end = count - 1;
            while (end >= 0)
            {
                if (kinds[end] >= 2)
                {
                    int start = end, lastStrong = end;
                    for (int j = end - 1; j >= 0 && kinds[j] != 1; j--) if (kinds[j] >= 2) lastStrong = j;
                    start = lastStrong;
                    for (int j = start; j <= end; j++) sb.Append(clusters[j]);
                    end = start - 1;
                    continue;
                }
                string cl = clusters[end];
                int m = kinds[end] == 0 ? Mirrors.IndexOf(cl[0]) : -1;
                if (m >= 0) sb.Append(Mirrors[m ^ 1]).Append(cl, 1, cl.Length - 1); else sb.Append(cl);
                end--;
            }
            return sb.ToString();
        }
    }
}
