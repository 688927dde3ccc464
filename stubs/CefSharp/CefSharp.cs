// Stand-in for CefSharp (embedded Chromium): nothing is rendered here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CefSharp
{
    public static class Cef
    {
        public static bool Initialize(WinForms.CefSettings settings, bool performDependencyCheck, IBrowserProcessHandler browserProcessHandler)
        {
            // Only the cache folder is created and true is returned; the command-line arguments
            // and the process handler are ignored, whereas CefSharp's Cef.Initialize starts the
            // Chromium runtime.
            if (!string.IsNullOrEmpty(settings.CachePath))
            {
                Directory.CreateDirectory(settings.CachePath);
            }
            return true;
        }
    }

    public static class CefSharpSettings
    {
        public static bool LegacyJavascriptBindingEnabled { get; set; }
    }

    public class BindingOptions
    {
        public bool CamelCaseJavascriptNames { get; set; } = true;
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, string url)
        {
            Browser = browser;
            Url = url;
        }

        public IBrowser Browser { get; }
        public string Url { get; }
    }

    public interface IBrowserProcessHandler { }
    public interface IWebBrowser { }
    public interface IFrame { }
    public interface IContextMenuParams { }
    public interface IRunContextMenuCallback { }

    public interface IBrowser
    {
        void CloseBrowser(bool forceClose);
    }

    public interface IMenuModel
    {
        bool Clear();
    }

    public enum CefMenuCommand
    {
        NotFound = -1
    }

    [Flags]
    public enum CefEventFlags
    {
        None = 0
    }

    public interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
        bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags);
        void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame);
        bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback);
    }
}

namespace CefSharp.WinForms
{
    public class CefSettings
    {
        public string CachePath { get; set; }
        public Dictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }

    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private readonly Dictionary<string, object> jsObjects = new Dictionary<string, object>();
        private readonly IBrowser browser;
        private bool browserCreated;

        public ChromiumWebBrowser(string address)
        {
            Address = address;
            browser = new Browser(this);
        }

        public string Address { get; }
        /// <summary>
        /// Never called here, since no context menu is ever shown.
        /// </summary>
        public IContextMenuHandler MenuHandler { get; set; }
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public IBrowser GetBrowser()
        {
            return browser;
        }

        public void RegisterJsObject(string name, object objectToBind, BindingOptions options = null)
        {
            if (!CefSharpSettings.LegacyJavascriptBindingEnabled)
            {
                throw new InvalidOperationException("CefSharpSettings.LegacyJavascriptBindingEnabled is false.");
            }
            if (browserCreated)
            {
                throw new InvalidOperationException("RegisterJsObject must be called before the browser is created.");
            }
            jsObjects.Add(name, objectToBind);
        }

        public void ExecuteScriptAsync(string script)
        {
            // No page runs here, so there is no script engine to hand the script to.
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!browserCreated)
            {
                browserCreated = true;
                // FrameLoadEnd fires once, posted to this control's UI thread, with no page
                // loaded; CefSharp raises it on its own thread each time a frame finishes loading.
                BeginInvoke(new Action(() => FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(browser, Address))));
            }
        }

        private class Browser : IBrowser
        {
            private readonly ChromiumWebBrowser host;

            public Browser(ChromiumWebBrowser host)
            {
                this.host = host;
            }

            public void CloseBrowser(bool forceClose)
            {
                if (!host.IsDisposed)
                {
                    host.Dispose();
                }
            }
        }
    }
}
