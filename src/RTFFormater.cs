/*
 * Fills an RTF template by swapping two placeholder tokens: the title token becomes a title, and
 * the extra-line token becomes one or more lines, each followed by an RTF \par paragraph break.
 * Every overload replaces all occurrences of each token and returns a new string.
 */
using System;
using System.Collections.Generic;
namespace SDO_Tester__1._1
{
    public class RTFFormater
    {
        private const  string RTF_TITLE = "##RTF_TITLE##";
        private const string RTF_EXTRA_LINE ="##RTF_EXTRA_LINE##";
        public static string GenerateRTF(string rtf, string title, string line1)
        {
            string lv = rtf.Replace(RTF_TITLE, title);
            lv = lv.Replace(RTF_EXTRA_LINE, line1 + @"\par");
            return lv;
        }
        public static string GenerateRTF(string rtf, string title, string line1,string line2)
        {
            string lv = rtf.Replace(RTF_TITLE, title);
            lv = lv.Replace(RTF_EXTRA_LINE, line1 + @"\par" + line2 + @"\par");
            return lv;
        }
        public static string GenerateRTF(string rtf,string title, string line1,string line2, string line3)
        {
            string lv = rtf.Replace(RTF_TITLE, title);
            lv = lv.Replace(RTF_EXTRA_LINE, line1 + @"\par" + line2+ @"\par" + line3 + @"\par");
            return lv;
        }
        /// <summary>
        /// Lines are joined in list order, so ["a","b"] gives "a\parb\par". An empty list simply
        /// removes the token.
        /// </summary>
        public static string GenerateRTF(string rtf, string title, List<string> lines)
        {
            string lv1 =rtf.Replace(RTF_TITLE, title);
            string line = "";
            foreach (var item in lines)
            {
                line = line + item + @"\par";
            }
                
            lv1 = lv1.Replace(RTF_EXTRA_LINE, line);
            return lv1;
        }

        /// <summary>
        /// Expects an InfoClass: any other non-null type throws InvalidCastException at the cast,
        /// and null gives an empty string. Here the breaks are padded with spaces.
        /// </summary>
        public static string GenerateRTF(Object obj, string rtf)
        {
           
           if(obj != null)
            {
                InfoClass info = (InfoClass)obj;
                string lv1 = rtf.Replace(RTF_TITLE, info.Title);
                String line = "";

                foreach (var item in info.Lines)
                {
                    line = line + item + @" \par ";
                }
                
                lv1 = lv1.Replace(RTF_EXTRA_LINE, line);
                return lv1;
            }

            return "";
        }

    }
}
