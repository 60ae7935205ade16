
/*
 * Two delegate types share one signature: a sender plus ToolBoxEventArgs.
 */
namespace TP
{
    public delegate void ToolPanelEvent(object sender, ToolBoxEventArgs e);
    public delegate void ToolPanelSliderEvent(object sender, ToolBoxEventArgs e);
}
