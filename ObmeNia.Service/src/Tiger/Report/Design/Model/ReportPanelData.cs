namespace Tiger.Report.Design.Model
{
    /// <summary>
    /// One panel of a print template: its text, where [name] stands for a member of the data the
    /// panel binds to, and the data-source key it binds to (a list prints the panel once per row).
    /// </summary>
    public class ReportPanelData
    {
        public string DataMember { get; set; }

        public string Text { get; set; }
    }
}
