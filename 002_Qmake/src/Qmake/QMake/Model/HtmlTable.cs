/*
 * Builds the HTML text of a table step by step. The constructor renders the header row once into
 * the head section, AddRow appends rendered rows to the body's text, and GetHtmlTag joins head and
 * body inside the table element. Cell and header strings are placed as they are, so they may
 * contain markup.
 */
using System.Collections.Generic;
namespace Qmake.Model
{
    public class HtmlTable
    {
        HtmlTag table;
        HtmlTag rowHeader;
        HtmlTag thead, tbody;

        public HtmlTable(List<string> headerName, string tableType)
        {
            // The class attribute joins "table" with tableType; for example, "table-striped" gives
            // class="table table-striped".
            this.table = new HtmlTag("table", null){ 
                Attributes = new List<HtmlTagAttribute>()
                {
                    new HtmlTagAttribute(){Name = "class", Value = "table " + tableType}
                }
            };
            this.thead = new HtmlTag("thead", null);
            this.tbody = new HtmlTag("tbody", null);
            
            rowHeader = new HtmlTag("tr", null);

            foreach(string headerTitle in headerName)
            {
                HtmlTag th = new HtmlTag("th", null) { InnerHtml = headerTitle };
                rowHeader.InnerHtml += th.GetHtmlTag();
            }

            thead.InnerHtml = rowHeader.GetHtmlTag();
            // The body starts empty, so a table with no rows still renders an empty tbody.
            tbody.InnerHtml = "";
        }

        /// <summary>
        /// Each value becomes one td in order; the cell count is not checked against the header
        /// count.
        /// </summary>
        public void AddRow(List<string> cellValues)
        {
            HtmlTag row = new HtmlTag("tr", null);
            foreach (string cellValue in cellValues)
            {
                HtmlTag td = new HtmlTag("td", null) { InnerHtml = cellValue };
                row.InnerHtml += td.GetHtmlTag();
            }
            tbody.InnerHtml += row.GetHtmlTag();
        }

        public string GetHtmlTag()
        {
            // The table's content is rebuilt from head and body on each call, so calling this
            // twice does not duplicate rows, and rows added in between appear in the next result.
            table.InnerHtml = thead.GetHtmlTag() + tbody.GetHtmlTag();
            return table.GetHtmlTag();
        }
    }
}
