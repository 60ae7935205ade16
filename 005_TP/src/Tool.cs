/*
 * Holds a tool's XML path and small image, both as settable strings.
 */
using Toolbox;


namespace TP
{
    public class Tool
    {
        public Tool() { }



        public string toolXMLPath { get; set; }

        public string imageSmall { get; set; }
    }









}
