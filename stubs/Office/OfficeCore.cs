// Stand-in for Office's command bars and ribbon interfaces (Microsoft.Office.Core), which no registry
// serves: only the members the add-in calls, as plain in-memory objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.Office.Core
{
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
        string Tag { get; }
    }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public class CommandBars
    {
        public CommandBar ActiveMenuBar { get; } = new CommandBar();
    }

    public class CommandBar
    {
        public CommandBarControls Controls { get; } = new CommandBarControls();

        /// <summary>Arguments left missing match any control; Visible is not looked at.</summary>
        public CommandBarControl FindControl(object Type, object Id, object Tag, object Visible, object Recursive)
        {
            return Find(Controls, Type, Id, Tag, Recursive is bool && (bool)Recursive);
        }

        private static CommandBarControl Find(CommandBarControls controls, object type, object id, object tag, bool recursive)
        {
            foreach (CommandBarControl control in controls)
            {
                if ((IsMissing(type) || (MsoControlType)type == control.Type) && (IsMissing(id) || (int)id == control.Id)
                    && (IsMissing(tag) || Equals(tag, control.Tag)))
                    return control;
                var popup = control as CommandBarPopup;
                var found = recursive && popup != null ? Find(popup.Controls, type, id, tag, true) : null;
                if (found != null)
                    return found;
            }
            return null;
        }

        private static bool IsMissing(object argument)
        {
            return argument == null || argument is Missing;
        }
    }

    /// <summary>Counts from 1, as Office does.</summary>
    public class CommandBarControls : IEnumerable
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        public int Count { get { return controls.Count; } }
        public CommandBarControl this[object Index] { get { return controls[(int)Index - 1]; } }

        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            // Any type other than msoControlPopup becomes a button here, whereas Office adds the
            // control type asked for, such as an edit box or combo box.
            CommandBarControl control = (MsoControlType)Type == MsoControlType.msoControlPopup
                ? new CommandBarPopup() : (CommandBarControl)new CommandBarButton();
            control.Id = Id is int ? (int)Id : 1;
            control.Parent = this;
            // Before is ignored, so the control always goes last, where Office inserts it at that
            // position; Temporary is ignored too, where Office removes temporary controls when the
            // application closes.
            controls.Add(control);
            return control;
        }

        internal void Remove(CommandBarControl control) { controls.Remove(control); }

        public IEnumerator GetEnumerator() { return controls.ToArray().GetEnumerator(); }
    }

    public abstract class CommandBarControl
    {
        public abstract MsoControlType Type { get; }
        public int Id { get; internal set; }
        public string Caption { get; set; }
        public string Tag { get; set; }
        public bool Visible { get; set; } = true;
        internal CommandBarControls Parent { get; set; }

        public void Delete(object Temporary) { Parent.Remove(this); }
    }

    public class CommandBarButton : CommandBarControl
    {
        public override MsoControlType Type { get { return MsoControlType.msoControlButton; } }
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>What a user's click on the item does.</summary>
        public void Execute()
        {
            bool cancelDefault = false;
            Click?.Invoke(this, ref cancelDefault);
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public override MsoControlType Type { get { return MsoControlType.msoControlPopup; } }
        public CommandBarControls Controls { get; } = new CommandBarControls();
        public int accChildCount { get { return Controls.Count; } }
    }
}
