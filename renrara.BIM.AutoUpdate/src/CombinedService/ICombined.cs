namespace AutoUpdate.CombinedService
{
    // The contract is the add-in's CombinedService/combinedService.cs (linked in): the updater's client speaks its two interfaces through one address.
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "CombinedService.ICombined")]
    internal interface ICombined : renrara.Revit.Plugin.CombinedService.ICombined, renrara.Revit.Plugin.CombinedService.IRegistration
    {
    }
}
