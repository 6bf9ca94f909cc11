// Stand-in for Stimulsoft Reports' StiReport: own code, only the members solrevel calls; shows data, no print engine.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Stimulsoft.Report
{
    // template: <StiReport><Title>…</Title></StiReport>
    public class StiReport
    {
        string xml = "";
        readonly List<DataTable> tables = new List<DataTable>();

        public string ReportTitle { get; set; }

        public void Load(string path)
        {
            xml = File.ReadAllText(path);
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode title = doc.SelectSingleNode("/StiReport/Title");
            ReportTitle = title == null ? "" : title.InnerText;
        }

        /// <summary>
        /// RegData ignores the name and only keeps the table, unlike Stimulsoft, which registers
        /// data under that name for the template's data sources.
        /// </summary>
        public void RegData(string name, DataTable table)
        {
            tables.Add(table);
        }

        public void Show()
        {
            // Shows only the first registered table in a grid instead of rendering the template.
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                DataSource = tables.Count > 0 ? tables[0] : null
            };
            Open(ReportTitle, grid);
        }

        public void Design()
        {
            var text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Text = xml };
            Open("报表设计 - " + ReportTitle, text);
        }

        void Open(string caption, Control body)
        {
            using (var form = new Form { Text = caption, Size = new Size(800, 560), StartPosition = FormStartPosition.CenterScreen })
            {
                form.Controls.Add(body);
                form.Controls.Add(new Label { Dock = DockStyle.Top, Height = 36, Text = ReportTitle, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(form.Font.FontFamily, 14f, FontStyle.Bold) });
                form.ShowDialog();
            }
        }
    }
}
