namespace SDO_Tester__1._1
{
    /// <summary>
    /// A check's outcome as the results grid and the copied text use it.
    /// </summary>
    public interface IResult
    {
        string Action { get; set; }
        string Message { get; set; }
        bool State { get; set; }
        object[] WriteLine();
        string WriteLineStr();
    }

    /// <summary>
    /// A result whose failure is a warning rather than a hard failure, so its row shows the
    /// warning image instead of the failure image.
    /// </summary>
    public class WarningResult : Result
    {
        public WarningResult(string action, string message, bool state, object value, System.Type _typeof, InfoClass info)
            : base(action, message, state, value, _typeof, info)
        {
        }

        public override object[] WriteLine()
        {
            object[] lv = base.WriteLine();
            if (!this.State)
            {
                lv[1] = Form1.imageList1[2];
            }
            return lv;
        }
    }
}
