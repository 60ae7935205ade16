namespace ToolboxGui
{
    /// <summary>
    /// Carries a pipe message over to the UI thread (MainGUI.namedPipeCommunicationControl1_PipeMessagex).
    /// </summary>
    public delegate void NewMessageDelegate(string NewMessage);
}
