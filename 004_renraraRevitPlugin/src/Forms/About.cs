using System;
using System.Diagnostics;
using System.Reflection;
using DevExpress.XtraEditors;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin.Forms
{
    /// <summary>
    /// About the BIM App: the add-in's name and version, and the registration of its user.
    /// </summary>
    public partial class About : XtraForm
    {
        public About()
        {
            InitializeComponent();

            Assembly plugin = typeof(About).Assembly;
            lblVersion.Text = "Version " + FileVersionInfo.GetVersionInfo(plugin.Location).FileVersion;

            // the access gate lets only a registered user open this window
            Registration registration = AccountManagement.RegistrationInfo;
            lblRegistration.Text = $"Registered to: {registration.FirstName} {registration.LastName}\n" +
                $"E-mail: {registration.EmailAddress}\n" +
                $"Practice: {registration.Practice}\n" +
                $"Country: {registration.CountryName}\n" +
                $"User ID: {registration.UserID}";
        }
    }
}
