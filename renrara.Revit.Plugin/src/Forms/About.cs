using System.Diagnostics;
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

            lblVersion.Text = "Version " + FileVersionInfo.GetVersionInfo(typeof(About).Assembly.Location).FileVersion;

            // About is open to every user (AccessManagement's default), registered or not
            Registration registration = AccountManagement.RegistrationInfo;
            if (AccountManagement.IsRegistrationValid(registration))
            {
                lblRegistration.Text = $"Registered to: {registration.FirstName} {registration.LastName}\n" +
                    $"E-mail: {registration.EmailAddress}\n" +
                    $"Practice: {registration.Practice}\n" +
                    $"Country: {registration.CountryName}\n" +
                    $"User ID: {registration.UserID}";
            }
            else
            {
                lblRegistration.Text = "Not registered.";
            }
        }
    }
}
