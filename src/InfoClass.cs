using System.Collections.Generic;

namespace SDO_Tester__1._1
{
    /// <summary>
    /// The detail of a result: a title and the lines shown under it in the RTF panel.
    /// </summary>
    public class InfoClass
    {
        public string Title { get; set; }
        public List<string> Lines { get; set; }

        public InfoClass(string title, params string[] lines)
        {
            this.Title = title;
            this.Lines = new List<string>(lines);
        }
    }
}
