namespace renrara.Revit.Plugin
{
    /// <summary>
    /// The outcome of <see cref="AccountManagement.ManageAccount"/>.
    /// </summary>
    public enum ManageAccountStatus
    {
        /// <summary>The user is logged on.</summary>
        Success,
        /// <summary>The user closed the dialog.</summary>
        Cancelled,
        /// <summary>The account is registered and activated.</summary>
        Updated,
        /// <summary>The account is registered and waits for its activation code.</summary>
        Activate,
        /// <summary>The local registration is no longer valid and must be made again.</summary>
        Reload
    }
}
