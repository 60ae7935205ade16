/*
 * A string list that fills itself with text lines from a WMI query.
 */
namespace Utilz
{
    public class TWMIList :TStringlist
    {
       
        /// <summary>
        /// Existing lines are replaced only when the query returns some; an empty result leaves
        /// them and returns false.
        /// </summary>
        public bool WMIInfo(string _WMIFrom)
        {
            TStringlist lines = WMIX.GetWMIInfo(_WMIFrom, "");
            if (lines.Count > 0)
            {
                this.Clear();
                foreach (string s in lines)
                {
                    Add(s);
                }
                return true;
            }

            return false;
        }
    }
}
