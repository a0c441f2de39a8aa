// Stand-in for the VSTO runtime that hosts an Outlook add-in (Microsoft.Office.Tools,
// Microsoft.VisualStudio.Tools.Applications.Runtime) and for ClickOnce's ApplicationDeployment, which
// Mono's System.Deployment lacks: only the members the add-in calls or overrides, plus Load, GetRibbon
// and Unload, through which the host example runs the add-in as VSTO would.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Office.Core;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }
}

namespace Microsoft.Office.Tools
{
    public sealed class CustomTaskPaneCollection : IDisposable
    {
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }

    public interface ICachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface IFormRegion { }

    public class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list) { }
    }

    public class Factory
    {
        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(object host, object hostItem, string primaryCookie, string identifier, object container)
        {
            // All arguments are ignored and the collection has no Add, so no task pane can be
            // created, unlike VSTO's collection.
            return new CustomTaskPaneCollection();
        }
    }

    public abstract class OutlookAddInBase
    {
        private readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>No document cache in an Outlook add-in.</summary>
        protected ICachedDataHost DataHost { get { return null; } }

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }
        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() { return null; }

        public void Load()
        {
            Initialize();
            InitializeDataBindings();
            FinishInitialization();
        }

        public IRibbonExtensibility GetRibbon() { return CreateRibbonExtensibilityObject(); }

        public void Unload() { OnShutdown(); }
    }
}

namespace System.Deployment.Application
{
    /// <summary>The add-in is never network deployed here.</summary>
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed { get { return false; } }

        public static ApplicationDeployment CurrentDeployment
        {
            // Throws InvalidOperationException, whereas the real property throws
            // InvalidDeploymentException when the application is not network deployed, so a catch
            // for that type does not catch this one.
            get { throw new InvalidOperationException("Application identity is not set."); }
        }

        public Version CurrentVersion { get { return null; } }
    }
}
