using System.Collections.Generic;

namespace Tiger.Report.Design.Model
{
    /// <summary>
    /// A print template row (reporttemplate / pos_reportprinttemplate): DataJson holds its panels
    /// as base64 JSON; Panels holds them once read.
    /// </summary>
    public class ReportTemplate
    {
        public int RId { get; set; }

        public string TemplateName { get; set; }

        public string DataJson { get; set; }

        public string SourceXML { get; set; }

        public List<ReportPanelData> Panels { get; set; }
    }
}
