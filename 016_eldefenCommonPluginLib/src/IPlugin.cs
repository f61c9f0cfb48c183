/*
 * Contract for a plugin control: the controller sets Shell, passes command-line arguments, then
 * calls Activated, and calls Deactive when another plugin takes over.
 */
using System;
using System.Collections.Generic;

namespace eldefen.Common.PluginLib
{
    public interface IPlugin : IDisposable
    {
        IShell Shell
        {
            get;
            set;
        }
        bool IsDirty
        {
            get;
        }
        List<DynamicMenu> GetMenuItems();

        void CommandLineArgs(string[] args);

        void Activated();

        void Deactive();

        bool Unload();
        bool CanUnload();
    }
}
