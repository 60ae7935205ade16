/*
 * Shows one ToolPanel tile per ToolInfo in a flow layout panel, re-raises each tile's events as
 * slider events, and keeps the last selected tool, tile and index. ToolsList must be set before
 * init, which rebuilds the tiles under SuspendUpdate. clear unhooks and disposes the current
 * tiles. The vertical property switches between wrapping rows with the scrollbar strip on the
 * right and a single non-wrapping row with the strip along the bottom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Toolbox;

namespace TP
{
    [DockingAttribute(DockingBehavior.Ask)]
    public partial class ToolPanelSlider : UserControl
    {
        /// <summary>
        /// Default tile size in pixels, used as AddTool's default arguments and as the starting
        /// values of the fields that init passes to AddTool.
        /// </summary>
        private const int _toolPanelHeight = 148;
        private const int _toolPanelWidth = 148;
        private int toolPanelHeight = _toolPanelHeight;
        private int toolPanelWidth = _toolPanelWidth;

        /// <summary>
        /// Set by the click and double-click dispatchers. ToolPanelIndex is the tile's position
        /// among flowLayout_pnl's children, and -1 means no selection.
        /// </summary>
        public ToolInfo SelectedTool = null;
        /// <summary>
        /// Updated by the handler that the constructor attaches to the slider's own mouse-enter
        /// event.
        /// </summary>
        public ToolInfo MouseEnterTool = null;
        public ToolPanel ToolPanelSeleted = null;
        public int ToolPanelIndex = -1;

        private List<ToolInfo> toolsList = null;

        public int ToolPanelHeight { set { toolPanelHeight = value; } get { return toolPanelHeight; } }

        public int ToolPanelWidth { set { toolPanelWidth = value; } get { return toolPanelWidth; } }

        public List<ToolInfo> ToolsList
        {
            set { toolsList = value; }
            get { return toolsList; }
        }

        public bool wrapContent
        {
            set { this.flowLayout_pnl.WrapContents = value; }
        }

        public bool vertical
        {
            get { return _vertical; }
            set
            {
                _vertical = value;
                // Both docks are cleared before either branch reassigns them, so each branch
                // starts from the same state.
                this.flowLayout_pnl.Dock = DockStyle.None;
                this.scrollbar_pnl.Dock = DockStyle.None;
                if (_vertical)
                {
                    scrollbar_pnl.Dock = DockStyle.Right;
                    this.flowLayout_pnl.WrapContents = true;
                    this.flowLayout_pnl.Dock = DockStyle.Fill;
                }
                else
                {
                    this.scrollbar_pnl.Dock = DockStyle.Bottom;
                    this.flowLayout_pnl.WrapContents = false;
                    this.flowLayout_pnl.Dock = DockStyle.Fill;
                }
                this.AutoScroll = true;
            }
        }
        private bool _vertical;

        /// <summary>
        /// Read when a tile is created in AddTool, so changing these affects only tiles added
        /// afterwards.
        /// </summary>
        public bool notificationOn { set; get; }
        public bool toolTipOn { set; get; }

        public bool transparentToolPanels { set; get; }

        #region Events
        /// <summary>
        /// Each event is raised with the slider as sender and the tile's ToolBoxEventArgs passed on
        /// unchanged.
        /// </summary>
        public event ToolPanelSliderEvent toolPanelSliderClickedEvent;
        public event ToolPanelSliderEvent toolPanelSliderMouseEnterToolEvent;

        public event ToolPanelSliderEvent toolPanelSliderDoubleClickedEvent;

        public event ToolPanelSliderEvent toolPanelSliderUpdateClickedEvent;

        public event ToolPanelSliderEvent toolPanelSliderNotificationUpdateEvent;
        #endregion Events

        public ToolPanelSlider()
        {
            InitializeComponent();
            flowLayout_pnl.WrapContents = false;
            DoubleBuffered = true;
            transparentToolPanels = false;

            // Subscribed first, so MouseEnterTool is set before any outside mouse-enter handler
            // runs, and the mouse-enter dispatcher always has a subscriber.
            toolPanelSliderMouseEnterToolEvent += new ToolPanelSliderEvent(SetMouseEnterTool);
        }

        public bool SelectToolPanel(string toolGUID)
        {
            // Succeeds only if the GUID is in ToolsList and a tile for that tool is in the panel.
            // Only ToolPanelSeleted changes; SelectedTool and ToolPanelIndex keep their values.
            if (Toolboxen.FindToolInfo(toolGUID, ToolsList) != null)
            {
                foreach (var con in flowLayout_pnl.Controls)
                {
                    if (con is ToolPanel && ((ToolPanel)con).tool.toolGUID == toolGUID)
                    {
                        ToolPanelSeleted = con as ToolPanel;
                        return true;
                    }
                }
            }
            return false;
        }

        private void SetMouseEnterTool(object sender, ToolBoxEventArgs e)
        {
            MouseEnterTool = e.toolInfo;
        }

        public void AddTool(ToolInfo tool, int TPheight = _toolPanelHeight, int TPwidth = _toolPanelWidth)
        {
            try
            {
                ToolPanel toolPanel = new ToolPanel(tool, notificationOn, toolTipOn, TPheight, TPwidth);
                toolPanel.transparentPanel = transparentToolPanels;
                toolPanel.Name = tool.toolGUID;

                flowLayout_pnl.Controls.Add(toolPanel);
                // The tooltip is attached to the tile's label and shows the tool name.
                toolTip1.SetToolTip(toolPanel.ToolPanel_lbl, tool.toolName);
                this.Refresh();
                // add listen for nittificationChange event
                toolPanel.ToolPanelClickedEvent += new ToolPanelEvent(OnToolPanelClickedEvent);

                // Each of the five tile events is routed to its On… handler and then to the
                // matching dispatcher; clear removes these same five subscriptions.
                toolPanel.ToolPanelDoubleClickedEvent += new ToolPanelEvent(OnToolPanelDoubleClickedEvent);

                toolPanel.ToolPanelUpdateClickedEvent += new ToolPanelEvent(OnToolPanelUpdateClickedEvent);

                toolPanel.ToolPanelMouseEnterEvent += new ToolPanelEvent(OnToolPanelMouseEnterEvent);

                toolPanel.ToolPanelNotificationChangedEvent += new ToolPanelEvent(OnToolPanelNotificationUpdateEvent);
            }
            catch (Exception e)
            {
                // The exception is logged and rethrown; when AddTool is called from init, init's
                // catch handles it.
                Console.WriteLine(e.StackTrace);
                throw e;
            }
        }

        public void init()
        {
            // The catch below swallows every exception, so Resume is reached even if building a
            // tile fails.
            SuspendUpdate.Suspend(this);
            try
            {
                // clear resets the selection only when tiles existed. If the panel was empty, a
                // previous SelectedTool survives into the check below.
                clear();
                // A null toolsList throws here, and the exception is logged by the catch, leaving
                // the panel empty.
                foreach (ToolInfo tl in toolsList)
                {
                    AddTool(tl, ToolPanelHeight, ToolPanelWidth);
                }
                // if last selected tool can't be found in new ptog - clear tool info
                if (SelectedTool != null && Toolboxen.FindToolInfo(SelectedTool.toolGUID, ToolsList) == null)
                {
                    // The selection is kept only when its GUID is still in the new list. Example:
                    // A was selected and the new list lacks A, so all three selection fields are
                    // reset.
                    SelectedTool = null;
                    ToolPanelSeleted = null;
                    ToolPanelIndex = -1;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
            }
            SuspendUpdate.Resume(this);
        }

        /// <summary>
        /// Handlers are detached before the tiles are removed so removed tiles no longer call back
        /// into this slider; the removed tiles are disposed.
        /// </summary>
        public void clear()
        {
            toolTip1.RemoveAll();
            // The index is always reset. The other selection fields and Toolboxen.ActiveTool are
            // reset only when the panel had tiles.
            ToolPanelIndex = -1;
            if (flowLayout_pnl.Controls.Count > 0)
            {
                // The foreach casts every child to ToolPanel. Removing a newly created delegate
                // works because delegates compare equal when target and method match.
                foreach (ToolPanel contolTP in flowLayout_pnl.Controls)
                {
                    contolTP.ToolPanelClickedEvent -= new ToolPanelEvent(OnToolPanelClickedEvent);

                    contolTP.ToolPanelDoubleClickedEvent -= new ToolPanelEvent(OnToolPanelDoubleClickedEvent);

                    contolTP.ToolPanelUpdateClickedEvent -= new ToolPanelEvent(OnToolPanelUpdateClickedEvent);

                    contolTP.ToolPanelMouseEnterEvent -= new ToolPanelEvent(OnToolPanelMouseEnterEvent);

                    contolTP.ToolPanelNotificationChangedEvent -= new ToolPanelEvent(OnToolPanelNotificationUpdateEvent);
                }
                ToolPanelSeleted = null;
                Toolboxen.ActiveTool = null;
                SelectedTool = null;
            }
            try
            {
                // Children are copied before Controls.Clear so each removed tile can still be
                // disposed afterwards; failures in this block are swallowed.
                var tiles = flowLayout_pnl.Controls.Cast<Control>().ToList();
                flowLayout_pnl.Controls.Clear();
                tiles.ForEach(tile => tile.Dispose());
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception) { }
        }

        #region Event dispatch methods

        // Notify subscribers when this tool panel is clicked
        protected virtual void OnToolPanelSliderClickedEvent(object sender, ToolBoxEventArgs e)
        {
            // Selection state changes only when the slider event has a subscriber; with none, a
            // click records nothing.
            if (toolPanelSliderClickedEvent != null)
            {
                SelectedTool = e.toolInfo;
                ToolPanelSeleted = e.toolPanel;
                // With false, GetChildIndex returns -1 instead of throwing when the tile is not a
                // child of the panel.
                ToolPanelIndex = flowLayout_pnl.Controls.GetChildIndex(ToolPanelSeleted, false);
                toolPanelSliderClickedEvent(this, e);
            }

        }

        // Notify subscribers when a tool panel is double-clicked
        protected virtual void OnToolPanelSliderDoubleClickedEvent(object sender, ToolBoxEventArgs e)
        {
            if (toolPanelSliderDoubleClickedEvent != null)
            {
                SelectedTool = e.toolInfo;
                ToolPanelSeleted = e.toolPanel;
                ToolPanelIndex = flowLayout_pnl.Controls.GetChildIndex(ToolPanelSeleted, false);
                toolPanelSliderDoubleClickedEvent(this, e);
            }
        }

        // Notify subscribers when a tool panel updateda
        protected virtual void OnToolPanelSliderUpdateClickedEvent(object sender, ToolBoxEventArgs e)
        {
            if (toolPanelSliderUpdateClickedEvent != null)
            {
                // Unlike click and double-click, update and notification changes leave
                // ToolPanelIndex unchanged.
                SelectedTool = e.toolInfo;
                ToolPanelSeleted = e.toolPanel;
                toolPanelSliderUpdateClickedEvent(this, e);
            }
        }

        // Notify subscribers when a tool panel notification changed
        protected virtual void OnToolPanelSliderNotificationUpdateEvent(object sender, ToolBoxEventArgs e)
        {
            if (toolPanelSliderNotificationUpdateEvent != null)
            {
                SelectedTool = e.toolInfo;
                ToolPanelSeleted = e.toolPanel;
                toolPanelSliderNotificationUpdateEvent(this, e);
            }
        }

        // Notify subscribers when a tool change mouse enter status
        protected virtual void OnToolPanelSliderToolMouseEnterEvent(object sender, ToolBoxEventArgs e)
        {
            if (toolPanelSliderMouseEnterToolEvent != null)
            {
                toolPanelSliderMouseEnterToolEvent(this, e);
            }
        }

        #endregion Event dispatch methods

        #region Events handling

        /// <summary>
        /// The tile is passed as sender, but the dispatchers re-raise the event with the slider as
        /// sender.
        /// </summary>
        public void OnToolPanelClickedEvent(object sender, ToolBoxEventArgs e)
        {
            OnToolPanelSliderClickedEvent(sender, e);
        }

        public void OnToolPanelDoubleClickedEvent(object sender, ToolBoxEventArgs e)
        {
            OnToolPanelSliderDoubleClickedEvent(sender, e);
        }

        public void OnToolPanelUpdateClickedEvent(object sender, ToolBoxEventArgs e)
        {
            OnToolPanelSliderUpdateClickedEvent(sender, e);
        }

        public void OnToolPanelNotificationUpdateEvent(object sender, ToolBoxEventArgs e)
        {
            OnToolPanelSliderNotificationUpdateEvent(sender, e);
        }

        public void OnToolPanelMouseEnterEvent(object sender, ToolBoxEventArgs e)
        {
            OnToolPanelSliderToolMouseEnterEvent(sender, e);
        }

        private void flowLayout_pnl_Scroll(object sender, ScrollEventArgs e)
        {
            // Invalidating the slider and its children on scroll repaints the tiles at their new
            // positions.
            Invalidate(true);
        }

        #endregion Events handling

        #region Keyboard handling
        private void flowLayout_pnl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }
        #endregion
    }
}
