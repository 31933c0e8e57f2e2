// Stand-in for the host program's plug-in SDK: only the members that the plug-in and the
// example host use. The real SDK ships with the host program, which is not part of this project.
using System;
using System.Collections.Generic;
using WeifenLuo.WinFormsUI.Docking;

namespace PluginInterface
{
    public delegate void PluginEvent(object sender, PluginEventArgs e);

    /// <summary>
    /// Base of every event that plug-ins send each other through the host.
    /// </summary>
    public class PluginEventArgs : EventArgs
    {
    }

    public enum UIPluginCategory
    {
        Tools
    }

    /// <summary>
    /// A plug-in. Host is set when the host loads it; without a host it runs on its own.
    /// </summary>
    public abstract class PluginBase
    {
        public abstract string Name { get; }

        public virtual string Description
        {
            get { return string.Empty; }
        }

        public virtual string Author
        {
            get { return string.Empty; }
        }

        public virtual void Initialize()
        {
        }

        public virtual void Dispose()
        {
        }

        public PluginHost Host { get; set; }

        public bool IsInPluginEnvironment
        {
            get { return Host != null; }
        }
    }

    /// <summary>
    /// A plug-in with a window of its own.
    /// </summary>
    public abstract class UIPluginBase : PluginBase
    {
        public abstract string Caption { get; }
        public abstract UIPluginCategory Category { get; }
        public abstract DockContent MainInterface { get; }
    }

    /// <summary>
    /// Looks up the loaded plug-ins by type.
    /// </summary>
    public class PluginServices
    {
        private readonly List<PluginBase> plugins = new List<PluginBase>();

        public void Add(PluginBase plugin)
        {
            plugins.Add(plugin);
        }

        public object GetInstance(Type type)
        {
            return plugins.Find(plugin => type.IsInstanceOfType(plugin));
        }
    }

    /// <summary>
    /// The host: loads plug-ins, shares them and passes their events to every subscriber.
    /// </summary>
    public class PluginHost
    {
        public event PluginEvent PluginEvent;

        public PluginServices PluginServices { get; } = new PluginServices();

        public void Load(PluginBase plugin)
        {
            plugin.Host = this;
            PluginServices.Add(plugin);
        }

        public object GetInstance(Type type)
        {
            return PluginServices.GetInstance(type);
        }

        public void RaiseEvent(object sender, PluginEventArgs e)
        {
            PluginEvent?.Invoke(sender, e);
        }
    }
}
