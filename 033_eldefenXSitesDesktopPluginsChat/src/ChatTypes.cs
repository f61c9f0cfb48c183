using System;
using eldefen.Common.PluginLib;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>The plug-in's name and the plug-in, when its content was loaded or unloaded.</summary>
    public class PluginLoadedArgs : EventArgs
    {
        public string Name { get; private set; }
        public IPlugin Plugin { get; private set; }

        public PluginLoadedArgs(string strName, IPlugin oPlugin)
        {
            Name = strName;
            Plugin = oPlugin;
        }
    }

    /// <summary>An error the plug-in reports to the shell.</summary>
    public class PluginErrorArgs : EventArgs
    {
        public string Name { get; private set; }
        public IPlugin Plugin { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public Exception Exception { get; private set; }

        public PluginErrorArgs(string strName, IPlugin oPlugin, string strTitle, string strMessage, Exception ex)
        {
            Name = strName;
            Plugin = oPlugin;
            Title = strTitle;
            Message = strMessage;
            Exception = ex;
        }
    }

    /// <summary>The colleague found on a loan application.</summary>
    public class ChatLoanApplicationArgs : EventArgs
    {
        public ChatUserData Colleague { get; private set; }

        public ChatLoanApplicationArgs(ChatUserData oColleague)
        {
            Colleague = oColleague;
        }
    }

    /// <summary>A chat user's ID and names, as handed to other plug-ins.</summary>
    public class ChatUserData
    {
        public string ID;
        public string Name;
        public string FullName;
        public string FirstName;
        public string LastName;
    }

    /// <summary>A colleague the colleague manager knows: the chat ID and the names.</summary>
    public class Colleague
    {
        public string ID;
        public string Name;
        public string FirstName;
        public string LastName;

        public string FullName
        {
            get { return (FirstName + " " + LastName).Trim().Length > 0 ? (FirstName + " " + LastName).Trim() : Name; }
        }
    }

    /// <summary>The option pages of the shell's options dialog.</summary>
    public enum OptionsTabPageType
    {
        Chat
    }

    internal static class ShellOptions
    {
        /// <summary>Name of the shell event that asks the shell to open an options page (Data1: the page).</summary>
        public const string SHOW_OPTION_TAB_PAGE = "ShowOptionTabPage";

        /// <summary>
        /// Asks the shell to open the options page: IShell has no member for it, so the request
        /// goes out as a shell event.
        /// </summary>
        public static void ShowOptionTabPage(this IShell oShell, OptionsTabPageType nPage)
        {
            oShell.RaiseShellEvent(new ShellEventArgs(SHOW_OPTION_TAB_PAGE, nPage));
        }
    }

    /// <summary>An e-mail address and the name shown with it.</summary>
    public class EMailAddress
    {
        public string Address { get; private set; }
        public string Name { get; private set; }

        public EMailAddress(string strAddress, string strName)
        {
            Address = strAddress;
            Name = strName;
        }
    }

    /// <summary>The order status change an opened order starts with.</summary>
    public enum StatusChange
    {
        None
    }

    /// <summary>A product ordering component the expired licence can open an order with.</summary>
    public interface IOrderOcx
    {
        void OpenOrder(string strProduct, EMailAddress oContact, StatusChange nStatus);
    }

    /// <summary>The credentials and machine a chat login is made with.</summary>
    public class ChatAuthentication
    {
        public string Username;
        public string PasswordHash;
        public bool IsBackground;
        public string Product;
        public string Device;
        public string IPAddress;
    }
}
