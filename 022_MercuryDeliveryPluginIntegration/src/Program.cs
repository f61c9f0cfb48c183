using System;
using System.Resources;
using System.Windows.Forms;

namespace Mercury.DeliveryPlugin.Integration
{
    class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            IntegrationController.Run(args);
        }
    }
}
