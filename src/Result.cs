/*
 * Holds the outcome of one diagnostic check (action, message, pass/fail state, an optional value
 * and its type, and extra info). It can turn that outcome into either a grid row array or a
 * plain-text block.
 */
using System;

namespace SDO_Tester__1._1
{
    public class Result : IResult
    {
        public string Action { get; set; }
        public string Message { get; set; }
        public bool State { get; set; }
        public System.Object Value { get; set; }
        public Type TypeOf { get; set; }
        public InfoClass Info { get; set; }
        public Result(string action, string message, bool state, Object value, Type _typeof, InfoClass info)
        {
            this.Action = action;
            this.Message = message;
            this.State = state;
            this.Value = value;
            this.TypeOf = _typeof;
            this.Info = info;
        }

        /// <summary>
        /// Builds a five-item row: info, status image, action, message and state text. When Info is
        /// missing it is filled from Action and Message, so calling this changes the object. A true
        /// State picks image 1 of Form1.imageList1 and a false one picks image 3.
        /// </summary>
        public virtual object[] WriteLine()
        {

            object[] lv = new object[] { "0", null, "Action", "Message", "State" };
            if (this.Info == null)
            {
                this.Info = new InfoClass(this.Action, this.Message);
            }
            if (State)
            {
                if (this.Value != null)
                {
                    lv = new object[] { this.Info, Form1.imageList1[1], this.Action, this.Message, this.State.ToString() };
                }
                else
                {
                    lv = new object[] { this.Info, Form1.imageList1[1], this.Action, this.Message, this.State.ToString() };
                }
            }
            else
            {
                if (this.Value != null)
                {
                    lv = new object[] { this.Info, Form1.imageList1[3], this.Action, this.Message, this.State.ToString() };
                }
                else
                {
                    lv = new object[] { this.Info, Form1.imageList1[3], this.Action, this.Message, this.State.ToString() };
                }
            }
            return lv;

        }
        /// <summary>
        /// For Action "Connect", Message "Success" and State true, this gives "Action:Connect",
        /// "Message:Success" and "State:True" on separate lines, followed by a blank line.
        /// </summary>
        public string WriteLineStr()
        {
            string lv;

            lv = "Action:" + this.Action + Environment.NewLine +
                "Message:" + this.Message + Environment.NewLine +
                "State:" + this.State.ToString() +  Environment.NewLine + Environment.NewLine;
            return lv;
        }

    }
}
