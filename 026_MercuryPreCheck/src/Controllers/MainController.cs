using System;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using static Mercury.DeliveryPlugin.Common.DeliveryReturnFlags;
using Mercury.DeliveryPlugin.Common.Packages;
using Mercury.Library;
using System.Runtime.CompilerServices;
using Mercury.Orders;
using eldefen.Common.Library;

namespace Mercury.PreCheck.Controllers
{
    /// <summary>
    /// Main controller for the whole application.
    /// </summary>
    public partial class MainController : ControllerBase
    {
        #region Fields

        /// <summary>
        /// This holds the startup settings for this controller instance. The static
        /// GetStartupSettings method is what produces a StartupSettings object.
        /// </summary>
        private StartupSettings m_startupSettings;
        #endregion

        #region Properties

        // Not used
        public IntPtr CallingHandle
        {
            // The getter always gives IntPtr.Zero, whatever value was last passed to the setter.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IntPtr.Zero;
            }
            // The setter ignores its value and stores nothing.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Gets the <see cref="Mercury.PreCheck.Controllers.PreCheckController">PreCheckController</see>
        /// object.
        /// </summary>
        public PreCheckController PrecheckController { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// Gets the application id of the application that called the Precheck
        /// Application.
        /// </summary>
        public eldefen.Common.Library.ProductInfo.Applications CallingProduct { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// Gets the application Id of the application that called the Precheck
        /// Application.
        /// </summary>
        public int ApplicationIdentifier { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// Gets the path the to the XML file containing total-eligible data.
        /// </summary>
        public string XmlPath { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        /// <summary>
        /// Gets a value indicating whether an update of an executable that was required by a
        /// third-party application has finished installing.
        /// </summary>
        public static bool InstallRequiredUpdate { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mercury.PreCheck.Controllers.MainController">MainController</see>
        /// class.
        /// </summary>
        /// <param name="args">The argument array from the application.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainController(string[] args)
        {
            // /REPORT= the report to pre-check, /PLUGIN= the pre-check plug-in's code (among the
            // available plug-ins, /PLUGINS= their AvailablePlugins.xml), /USERID= and /PASSWORD=
            // the Mercury user, /APPID= the calling product.
            m_startupSettings = GetStartupSettings(args);
            XmlPath = m_startupSettings.ReportPath;
            ApplicationIdentifier = Convert.ToInt32(m_startupSettings.ApplicationIdentifier ?? "0");
            CallingProduct = (eldefen.Common.Library.ProductInfo.Applications)ApplicationIdentifier;
            PrecheckController = new PreCheckController(m_startupSettings.TryGetSetting<string>("PLUGIN"));
            PrecheckController.CallingProduct = CallingProduct;
            PrecheckController.ApplicationIdentifier = ApplicationIdentifier;
            PrecheckController.SourceXmlPath = XmlPath;
            PrecheckController.AvailablePluginsPath = m_startupSettings.TryGetSetting<string>("PLUGINS");
            PrecheckController.MercOrders = new MercOrders(new MercUser { UserName = m_startupSettings.UserId, Password = m_startupSettings.Password });
            OrderList.Add(PrecheckController);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets the startup settings.
        /// </summary>
        /// <param name="args">The argument array from the calling application.</param>
        /// <returns>A <see cref="eldefen.Common.Library.StartupSettings">StartupSettings</see> object.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static StartupSettings GetStartupSettings(string[] args)
        {
            return StartupSettings.Parse(args);
        }

        /// <summary>
        /// Initializes the settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InitializeSettings()
        {
        }

        /// <summary>
        /// The result reports whether the plugin list was refreshed. As written, it is always
        /// false, so callers must treat false as the only outcome they will see.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RefreshAvailablePlugins()
        {
            return false;
        }

        /// <summary>
        /// As written, this always reports false, meaning no plugin update was found or applied. Do
        /// not rely on it to trigger an update prompt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckForPluginUpdates()
        {
            return false;
        }

        /// <summary>
        /// This is static, so it works on the given plugin alone, with no controller state. As
        /// written, it returns the default (zero) member of UpdatePluginReturns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UpdatePluginReturns UpdatePlugin(AvailablePlugin plugin)
        {
            return default(UpdatePluginReturns);
        }
        #endregion
    }
}
