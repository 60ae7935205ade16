using System;
using System.IO;
using System.Net;
using System.Text;
using Microsoft.Web.WebView2.WinForms;
using Utilz;

namespace Toolbox
{
    /// <summary>
    /// The pages of the browser pane, made from the templates in ToolBoxData\Settings\HTML.
    /// </summary>
    public static partial class Toolboxen
    {
        /// <summary>
        /// The page that describes the tool. With ownPage the template is the tool's own page and is shown as
        /// it is; otherwise the template's {field} marks are filled with the tool's values and {style} with the
        /// style file, and the page is written to Settings\HTML\ToolHTML.htm. "" when there is no template.
        /// </summary>
        public static string StyleHtml(ToolInfo tool, bool ownPage, string template, string style = "")
        {
            if (tool == null || !File.Exists(template))
                return "";
            if (ownPage)
                return template;

            try
            {
                string html = File.ReadAllText(template)
                    .Replace("{style}", style != "" && File.Exists(style) ? File.ReadAllText(style) : "")
                    .Replace("{toolName}", Encode(tool.toolName))
                    .Replace("{version}", Encode(tool.version))
                    .Replace("{toolType}", Encode(tool.toolType))
                    .Replace("{contacts}", Encode(tool.contacts))
                    .Replace("{copyright}", Encode(tool.copyright))
                    .Replace("{toolGUID}", Encode(tool.toolGUID))
                    .Replace("{tutorialLink}", Encode(tool.tutorialLink))
                    .Replace("{imageLarge}", FileUri(tool.rootFolder.RemoveTrailingSlash() + ToolFolders.images + tool.imageLarge))
                    .Replace("{appDescription}", tool.appDescription ?? "");

                string page = ToolBoxFolders.HTML + "ToolHTML.htm";
                File.WriteAllText(page, html, Encoding.UTF8);
                return page;
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("StyleHtml " + template + " : " + ex.Message, ToolboxLog.LogType.Catch);
                return "";
            }
        }

        /// <summary>
        /// Copies the HTML pages of the available (newer) tool into the installed tool's Settings\HTML.
        /// </summary>
        public static bool CopyUpdateHTML(ToolInfo installed, ToolInfo available)
        {
            if (installed == null || available == null)
                return false;
            string from = available.rootFolder.RemoveTrailingSlash() + ToolFolders.HTML;
            string to = installed.rootFolder.RemoveTrailingSlash() + ToolFolders.HTML;
            return Utilz.c_Directory.DirectoryCopy(from, to, true, "*", "*", true, false);
        }

        /// <summary>
        /// Shows the text with the gif (a file in Settings\HTML, or a full path) in the browser pane for the given time.
        /// </summary>
        public static void HtmlProgress(WebView2 webView, string text, string gif, int milliSeconds)
        {
            try
            {
                string style = File.Exists(ToolBoxFile.styleHTML) ? File.ReadAllText(ToolBoxFile.styleHTML) : "";
                string image = Path.IsPathRooted(gif) ? FileUri(gif) : gif;
                string html = "<!DOCTYPE html><html><head><meta charset=\"utf-8\">" + style + "</head><body>" +
                              "<div class=\"progress\"><img src=\"" + image + "\"/><p>" +
                              Encode(text).Replace("\r\n", "\n").Replace("\n", "<br/>") + "</p></div></body></html>";

                Directory.CreateDirectory(ToolBoxFolders.HTML);
                string page = ToolBoxFolders.HTML + "Progress.htm";
                File.WriteAllText(page, html, Encoding.UTF8);
                webView.Source = new Uri(FileUri(page));
            }
            catch (Exception ex)
            {
                ToolboxLog.LogToolBoxError("HtmlProgress : " + ex.Message, ToolboxLog.LogType.Catch);
            }
            Utilz.c_.Delay(milliSeconds);
        }

        private static string Encode(string text)
        {
            return WebUtility.HtmlEncode(text ?? "");
        }

        private static string FileUri(string path)
        {
            return new Uri(Path.GetFullPath(path)).AbsoluteUri;
        }
    }
}
