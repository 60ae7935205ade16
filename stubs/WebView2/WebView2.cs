// Stand-in for the Edge WebView2 runtime, which this machine lacks (Microsoft.Web.WebView2 package:
// under Mono CoreWebView2Environment.CreateAsync throws DllNotFoundException for WebView2Loader.dll).
// Windows builds use the real package; elsewhere this plain control takes its place. It renders
// nothing: it keeps the address it is sent, shows it as text, and raises NavigationCompleted.
// Only the members the project calls are here.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions
    {
    }

    public class CoreWebView2Environment
    {
        /// <summary>There is no browser process to start: the environment holds nothing.</summary>
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null,
            string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2Settings
    {
        public bool IsPasswordAutosaveEnabled { get; set; } = true;
    }

    public class CoreWebView2
    {
        public CoreWebView2Settings Settings { get; } = new CoreWebView2Settings();
    }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public CoreWebView2NavigationCompletedEventArgs(bool isSuccess) { IsSuccess = isSuccess; }

        public bool IsSuccess { get; private set; }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>
    /// Shows the address it was last sent in a read-only text box.
    /// </summary>
    public class WebView2 : Control
    {
        private readonly TextBox view = new TextBox();
        private Uri source;

        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public WebView2()
        {
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Both;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        public CoreWebView2 CoreWebView2 { get; private set; }

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                EnsureCore();
                Show(value.IsAbsoluteUri ? value.AbsoluteUri : value.OriginalString);
                // A local page succeeds when its file is there; other addresses are only shown.
                bool ok = !value.IsAbsoluteUri || !value.IsFile || File.Exists(value.LocalPath);
                NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs(ok));
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            EnsureCore();
            return Task.FromResult(true);
        }

        /// <summary>
        /// There is no script engine: the script is not run, and its value is JSON null, as
        /// WebView2 returns for a script without a result.
        /// </summary>
        public Task<string> ExecuteScriptAsync(string script)
        {
            return Task.FromResult("null");
        }

        private void EnsureCore()
        {
            if (CoreWebView2 != null) return;
            CoreWebView2 = new CoreWebView2();
            CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs());
        }

        private void Show(string text)
        {
            if (view.InvokeRequired && view.IsHandleCreated)
                view.BeginInvoke(new Action(() => view.Text = text));
            else
                view.Text = text;
        }
    }
}
