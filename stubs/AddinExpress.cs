// Stand-in for the Add-in Express library (AddinExpress.MSO, AddinExpress.WD), which is not on these
// machines: only the types and members the add-in uses, plus ConnectHost, DisconnectHost and
// PerformClick, through which a host (the example program, the tests) plays Word's part. Task panes
// are shown as plain windows beside the host's window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXClick_EventHandler(object sender);
    public delegate void ADXTaskPaneAfterShow_EventHandler(object sender, ADXTaskPane.ADXCustomTaskPaneInstance instance);
    public delegate void ADXTaskPaneAfterCreate_EventHandler(object sender, ADXTaskPane.ADXCustomTaskPaneInstance instance, object control);
    public delegate void ADXTaskPaneBeforeShow_EventHandler(object sender, ADXTaskPaneShowEventArgs e);
    public delegate void ADXTaskPaneBeforeCreate_EventHandler(object sender, ADXTaskPaneCreateEventArgs e);

    public class ADXTaskPaneCreateEventArgs : EventArgs { }
    public class ADXTaskPaneShowEventArgs : EventArgs { }
    public class ADXTaskPane { public class ADXCustomTaskPaneInstance { } }

    public enum ADXRibbons { msrWordDocument }
    public enum ADXRibbonXControlSize { Regular, Large }
    public enum ADXMsoButtonStyle { adxMsoButtonIconAndCaption }
    public enum ADXOfficeHostApp { ohaWord }

    public interface IRibbonControl
    {
        string Id { get; }
    }

    public class ADXAddinModule : Component
    {
        private const string AddinsKey = "Software\\Microsoft\\Office\\Word\\Addins\\";

        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }

        /// <summary>The application the host handed in.</summary>
        public object HostApplication { get; private set; }
        public string AddinName { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinFinalize;
        // Raised for Office's own task panes, which this add-in does not use.
        public event ADXTaskPaneAfterShow_EventHandler OnTaskPaneAfterShow { add { } remove { } }
        public event ADXTaskPaneAfterCreate_EventHandler OnTaskPaneAfterCreate { add { } remove { } }
        public event ADXTaskPaneBeforeShow_EventHandler OnTaskPaneBeforeShow { add { } remove { } }
        public event ADXTaskPaneBeforeCreate_EventHandler OnTaskPaneBeforeCreate { add { } remove { } }

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
        }

        /// <summary>The host hands in its application and raises the start-up events.</summary>
        public void ConnectHost(object hostApplication)
        {
            HostApplication = hostApplication;
            AddinInitialize?.Invoke(this, EventArgs.Empty);
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }

        public void DisconnectHost()
        {
            AddinFinalize?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Writes the add-in's registration under the current user's key, where Word reads it.</summary>
        protected static void ADXRegister(Type t)
        {
            // Only the Word Addins key is written here, which is less than the real Add-in Express
            // registration does: that also registers the module as a COM class, which Office needs
            // in order to create the add-in.
            using (ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t))
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinsKey + progId(t)))
            {
                key.SetValue("FriendlyName", module.AddinName);
                key.SetValue("LoadBehavior", 3);
            }
        }

        protected static void ADXUnregister(Type t)
        {
            Registry.CurrentUser.DeleteSubKeyTree(AddinsKey + progId(t), false);
        }

        private static string progId(Type t)
        {
            ProgIdAttribute attribute = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
            return attribute != null ? attribute.Value : t.FullName;
        }
    }

    /// <summary>What the ribbon and command bar controls share: a caption, an image and child controls.</summary>
    public class ADXControl : Component
    {
        private readonly List<Component> controls = new List<Component>();

        public ADXControl(IContainer container)
        {
            container.Add(this);
        }

        public string Caption { get; set; }
        public string Id { get; set; }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public List<Component> Controls { get { return controls; } }
    }

    public class ADXRibbonControl : ADXControl, IRibbonControl
    {
        public ADXRibbonControl(IContainer container) : base(container) { }

        public ADXRibbons Ribbons { get; set; }
        public string ScreenTip { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
        public event ADXRibbonOnAction_EventHandler OnClick;

        /// <summary>The host's click.</summary>
        public void PerformClick()
        {
            OnClick?.Invoke(this, this, false);
        }
    }

    public class ADXRibbonTab : ADXRibbonControl { public ADXRibbonTab(IContainer container) : base(container) { } }
    public class ADXRibbonGroup : ADXRibbonControl { public ADXRibbonGroup(IContainer container) : base(container) { } }
    public class ADXRibbonButton : ADXRibbonControl { public ADXRibbonButton(IContainer container) : base(container) { } }
    public class ADXRibbonSplitButton : ADXRibbonControl { public ADXRibbonSplitButton(IContainer container) : base(container) { } }
    public class ADXRibbonMenu : ADXRibbonControl { public ADXRibbonMenu(IContainer container) : base(container) { } }

    public class ADXCommandBarControl : ADXControl
    {
        public ADXCommandBarControl(IContainer container) : base(container) { }

        public string ControlTag { get; set; }
        public string TooltipText { get; set; }
        public int UpdateCounter { get; set; }
        public bool DisableStandardAction { get; set; }
        public ADXMsoButtonStyle Style { get; set; }
        public event ADXClick_EventHandler Click;

        /// <summary>The host's click.</summary>
        public void PerformClick()
        {
            Click?.Invoke(this);
        }
    }

    public class ADXCommandBar : ADXCommandBarControl
    {
        public ADXCommandBar(IContainer container) : base(container) { }

        public string CommandBarName { get; set; }
        public string CommandBarTag { get; set; }
    }

    public class ADXCommandBarButton : ADXCommandBarControl { public ADXCommandBarButton(IContainer container) : base(container) { } }
    public class ADXCommandBarPopup : ADXCommandBarControl { public ADXCommandBarPopup(IContainer container) : base(container) { } }
}

namespace AddinExpress.WD
{
    using AddinExpress.MSO;

    public delegate void ADXBeforeTaskPaneInstanceCreateEventHandler(object sender, ADXBeforeTaskPaneInstanceCreateEventArgs e);
    public class ADXBeforeTaskPaneInstanceCreateEventArgs : EventArgs { }

    public enum ADXWordAllowedDropPositions { adxAllowRight }
    public enum ADXWordTaskPanePosition { adxWordTaskPaneRight }

    public class ADXWordTaskPane : Form { }

    public class ADXWordTaskPanesManager : Component
    {
        private readonly ADXWordTaskPanesCollection items;

        public ADXWordTaskPanesManager(IContainer container)
        {
            container.Add(this);
            items = new ADXWordTaskPanesCollection(this);
        }

        public ADXWordTaskPanesCollection Items { get { return items; } }
        public event ADXBeforeTaskPaneInstanceCreateEventHandler ADXBeforeTaskPaneInstanceCreate;
        internal ADXAddinModule Owner { get; private set; }

        public void SetOwner(ADXAddinModule owner)
        {
            Owner = owner;
        }

        internal void beforeCreate()
        {
            ADXBeforeTaskPaneInstanceCreate?.Invoke(this, new ADXBeforeTaskPaneInstanceCreateEventArgs());
        }
    }

    public class ADXWordTaskPanesCollection
    {
        private readonly ADXWordTaskPanesManager manager;
        private readonly List<ADXWordTaskPanesCollectionItem> items = new List<ADXWordTaskPanesCollectionItem>();

        internal ADXWordTaskPanesCollection(ADXWordTaskPanesManager manager)
        {
            this.manager = manager;
        }

        public void Add(ADXWordTaskPanesCollectionItem item)
        {
            item.Manager = manager;
            if (!items.Contains(item))
            {
                items.Add(item);
            }
        }

        /// <summary>Taking an item out closes its pane.</summary>
        public void Remove(ADXWordTaskPanesCollectionItem item)
        {
            items.Remove(item);
            item.closePane();
        }
    }

    public class ADXWordTaskPanesCollectionItem : Component
    {
        private ADXWordTaskPane pane;

        public ADXWordTaskPanesCollectionItem(IContainer container)
        {
            container.Add(this);
        }

        public ADXWordAllowedDropPositions AllowedDropPositions { get; set; }
        public bool AlwaysShowHeader { get; set; }
        public bool IsDragDropAllowed { get; set; }
        public ADXWordTaskPanePosition Position { get; set; }
        /// <summary>The full name of the pane's class in the add-in's assembly.</summary>
        public string TaskPaneClassName { get; set; }
        public bool UseOfficeThemeForBackground { get; set; }
        public bool RestoreFromMinimizedState { get; set; }
        internal ADXWordTaskPanesManager Manager { get; set; }

        public ADXWordTaskPane CurrentTaskPaneInstance
        {
            get { return pane != null && !pane.IsDisposed ? pane : null; }
        }

        /// <summary>Creates the pane named by TaskPaneClassName, unless it is open, and shows it.</summary>
        public void ShowTaskPane()
        {
            if (CurrentTaskPaneInstance == null)
            {
                Manager.beforeCreate();
                Type type = Manager.Owner.GetType().Assembly.GetType(TaskPaneClassName, true);
                pane = (ADXWordTaskPane)Activator.CreateInstance(type);
                if (Application.OpenForms.Count > 0)
                {
                    Form host = Application.OpenForms[0];
                    pane.StartPosition = FormStartPosition.Manual;
                    pane.Location = new Point(host.Right, host.Top);
                }
            }
            pane.Show();
        }

        internal void closePane()
        {
            if (CurrentTaskPaneInstance != null)
            {
                pane.Close();
            }
            pane = null;
        }
    }
}
