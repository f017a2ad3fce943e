using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

namespace renrara.Revit.Plugin.CombinedService {
	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class RegistrationClient : ClientBase<IRegistration>, IRegistration {
		public RegistrationClient() {
		}
		public RegistrationClient(string endpointConfigurationName) : base(endpointConfigurationName) {
		}
		public RegistrationClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) {
		}
		public RegistrationClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) {
		}
		public RegistrationClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
		}
		public string GetImageLibraryS(string data) {
			return base.Channel.GetImageLibraryS(data);
		}
		public Task<string> GetImageLibrarySAsync(string data) {
			return base.Channel.GetImageLibrarySAsync(data);
		}
		public byte[] GetImageLibrary(string data) {
			return base.Channel.GetImageLibrary(data);
		}
		public Task<byte[]> GetImageLibraryAsync(string data) {
			return base.Channel.GetImageLibraryAsync(data);
		}
		public bool Register(string data) {
			return base.Channel.Register(data);
		}
		public Task<bool> RegisterAsync(string data) {
			return base.Channel.RegisterAsync(data);
		}
		public bool UpdateRegistration(string data) {
			return base.Channel.UpdateRegistration(data);
		}
		public Task<bool> UpdateRegistrationAsync(string data) {
			return base.Channel.UpdateRegistrationAsync(data);
		}
		public bool UpdateRegistrationLicense(string data) {
			return base.Channel.UpdateRegistrationLicense(data);
		}
		public Task<bool> UpdateRegistrationLicenseAsync(string data) {
			return base.Channel.UpdateRegistrationLicenseAsync(data);
		}
		public string GetRegistrationInformation(string data) {
			return base.Channel.GetRegistrationInformation(data);
		}
		public Task<string> GetRegistrationInformationAsync(string data) {
			return base.Channel.GetRegistrationInformationAsync(data);
		}
		public string GetRegisteredUsers() {
			return base.Channel.GetRegisteredUsers();
		}
		public Task<string> GetRegisteredUsersAsync() {
			return base.Channel.GetRegisteredUsersAsync();
		}
		public string GetRegisteredDomainUsers(string domain) {
			return base.Channel.GetRegisteredDomainUsers(domain);
		}
		public Task<string> GetRegisteredDomainUsersAsync(string domain) {
			return base.Channel.GetRegisteredDomainUsersAsync(domain);
		}
		public bool DeActivateUser(string data) {
			return base.Channel.DeActivateUser(data);
		}
		public Task<bool> DeActivateUserAsync(string data) {
			return base.Channel.DeActivateUserAsync(data);
		}
		public bool DeActivate(string data) {
			return base.Channel.DeActivate(data);
		}
		public Task<bool> DeActivateAsync(string data) {
			return base.Channel.DeActivateAsync(data);
		}
		public bool ActivateUser(string data) {
			return base.Channel.ActivateUser(data);
		}
		public Task<bool> ActivateUserAsync(string data) {
			return base.Channel.ActivateUserAsync(data);
		}
		public bool Activate(string data) {
			return base.Channel.Activate(data);
		}
		public Task<bool> ActivateAsync(string data) {
			return base.Channel.ActivateAsync(data);
		}
		public void DeleteUser(string data) {
			base.Channel.DeleteUser(data);
		}
		public Task DeleteUserAsync(string data) {
			return base.Channel.DeleteUserAsync(data);
		}
		public void Delete(string data) {
			base.Channel.Delete(data);
		}
		public Task DeleteAsync(string data) {
			return base.Channel.DeleteAsync(data);
		}
		public void SendrenraraEmail(string data) {
			base.Channel.SendrenraraEmail(data);
		}
		public Task SendrenraraEmailAsync(string data) {
			return base.Channel.SendrenraraEmailAsync(data);
		}
		public void SendEmail(string data, string data2, string data3, string data4) {
			base.Channel.SendEmail(data, data2, data3, data4);
		}
		public Task SendEmailAsync(string data, string data2, string data3, string data4) {
			return base.Channel.SendEmailAsync(data, data2, data3, data4);
		}
		public void SendOpenings(string data, string data2) {
			base.Channel.SendOpenings(data, data2);
		}
		public Task SendOpeningsAsync(string data, string data2) {
			return base.Channel.SendOpeningsAsync(data, data2);
		}
		public void SendOpeningsNEW(string data, string data2, string data3, string data4) {
			base.Channel.SendOpeningsNEW(data, data2, data3, data4);
		}
		public Task SendOpeningsNEWAsync(string data, string data2, string data3, string data4) {
			return base.Channel.SendOpeningsNEWAsync(data, data2, data3, data4);
		}
		public void SendOpeningsNEWER(string data, string data2, string data3) {
			base.Channel.SendOpeningsNEWER(data, data2, data3);
		}
		public Task SendOpeningsNEWERAsync(string data, string data2, string data3) {
			return base.Channel.SendOpeningsNEWERAsync(data, data2, data3);
		}
		public string GetSpecification(string data, string data2, string data3) {
			return base.Channel.GetSpecification(data, data2, data3);
		}
		public Task<string> GetSpecificationAsync(string data, string data2, string data3) {
			return base.Channel.GetSpecificationAsync(data, data2, data3);
		}
		public string GetProductURL(string data, long productID) {
			return base.Channel.GetProductURL(data, productID);
		}
		public Task<string> GetProductURLAsync(string data, long productID) {
			return base.Channel.GetProductURLAsync(data, productID);
		}
	}

	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class CombinedClient : ClientBase<ICombined>, ICombined {
		public CombinedClient() {
		}
		public CombinedClient(string endpointConfigurationName) : base(endpointConfigurationName) {
		}
		public CombinedClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) {
		}
		public CombinedClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) {
		}
		public CombinedClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) {
		}
		public string GetDomainDoorFields(string data) {
			return base.Channel.GetDomainDoorFields(data);
		}
		public Task<string> GetDomainDoorFieldsAsync(string data) {
			return base.Channel.GetDomainDoorFieldsAsync(data);
		}
		public bool EnableBIMApp(string data) {
			return base.Channel.EnableBIMApp(data);
		}
		public Task<bool> EnableBIMAppAsync(string data) {
			return base.Channel.EnableBIMAppAsync(data);
		}
		public bool DisableBIMApp(string data) {
			return base.Channel.DisableBIMApp(data);
		}
		public Task<bool> DisableBIMAppAsync(string data) {
			return base.Channel.DisableBIMAppAsync(data);
		}
		public string SearchForUser(string option, string data) {
			return base.Channel.SearchForUser(option, data);
		}
		public Task<string> SearchForUserAsync(string option, string data) {
			return base.Channel.SearchForUserAsync(option, data);
		}
		public string GetAllUsers() {
			return base.Channel.GetAllUsers();
		}
		public Task<string> GetAllUsersAsync() {
			return base.Channel.GetAllUsersAsync();
		}
		public string GetCountries() {
			return base.Channel.GetCountries();
		}
		public Task<string> GetCountriesAsync() {
			return base.Channel.GetCountriesAsync();
		}
		public string GetCountryUsers(int countryID) {
			return base.Channel.GetCountryUsers(countryID);
		}
		public Task<string> GetCountryUsersAsync(int countryID) {
			return base.Channel.GetCountryUsersAsync(countryID);
		}
		public bool AddCountry(string data) {
			return base.Channel.AddCountry(data);
		}
		public Task<bool> AddCountryAsync(string data) {
			return base.Channel.AddCountryAsync(data);
		}
		public void SetSpecifier(int userID, int countryID, long specifierID) {
			base.Channel.SetSpecifier(userID, countryID, specifierID);
		}
		public Task SetSpecifierAsync(int userID, int countryID, long specifierID) {
			return base.Channel.SetSpecifierAsync(userID, countryID, specifierID);
		}
		public long GetSpecifier(int userID, int countryID) {
			return base.Channel.GetSpecifier(userID, countryID);
		}
		public Task<long> GetSpecifierAsync(int userID, int countryID) {
			return base.Channel.GetSpecifierAsync(userID, countryID);
		}
		public void Log(string info, string data) {
			base.Channel.Log(info, data);
		}
		public Task LogAsync(string info, string data) {
			return base.Channel.LogAsync(info, data);
		}
		public string GetAuditTrail(string data, string data2) {
			return base.Channel.GetAuditTrail(data, data2);
		}
		public Task<string> GetAuditTrailAsync(string data, string data2) {
			return base.Channel.GetAuditTrailAsync(data, data2);
		}
		public string GetUserAuditTrail(string data, int length) {
			return base.Channel.GetUserAuditTrail(data, length);
		}
		public Task<string> GetUserAuditTrailAsync(string data, int length) {
			return base.Channel.GetUserAuditTrailAsync(data, length);
		}
		public void SaveProject(string info, string data) {
			base.Channel.SaveProject(info, data);
		}
		public Task SaveProjectAsync(string info, string data) {
			return base.Channel.SaveProjectAsync(info, data);
		}
		public string GetProject(string info, string data) {
			return base.Channel.GetProject(info, data);
		}
		public Task<string> GetProjectAsync(string info, string data) {
			return base.Channel.GetProjectAsync(info, data);
		}
		public void SetUserApplicationVersion(string data) {
			base.Channel.SetUserApplicationVersion(data);
		}
		public Task SetUserApplicationVersionAsync(string data) {
			return base.Channel.SetUserApplicationVersionAsync(data);
		}
		public List<string> GetPracticeFiles(string data) {
			return base.Channel.GetPracticeFiles(data);
		}
		public Task<List<string>> GetPracticeFilesAsync(string data) {
			return base.Channel.GetPracticeFilesAsync(data);
		}
		public bool CheckEmailExists(string data) {
			return base.Channel.CheckEmailExists(data);
		}
		public Task<bool> CheckEmailExistsAsync(string data) {
			return base.Channel.CheckEmailExistsAsync(data);
		}
		public string IsLoggedOn(string data) {
			return base.Channel.IsLoggedOn(data);
		}
		public Task<string> IsLoggedOnAsync(string data) {
			return base.Channel.IsLoggedOnAsync(data);
		}
		public string PeformLogon(string data) {
			return base.Channel.PeformLogon(data);
		}
		public Task<string> PeformLogonAsync(string data) {
			return base.Channel.PeformLogonAsync(data);
		}
		public bool ResetUpdatePassword(string data, string data2) {
			return base.Channel.ResetUpdatePassword(data, data2);
		}
		public Task<bool> ResetUpdatePasswordAsync(string data, string data2) {
			return base.Channel.ResetUpdatePasswordAsync(data, data2);
		}
		public string GetLogonAttemptData(string data) {
			return base.Channel.GetLogonAttemptData(data);
		}
		public Task<string> GetLogonAttemptDataAsync(string data) {
			return base.Channel.GetLogonAttemptDataAsync(data);
		}
		public string ResetAccountPassword(string data) {
			return base.Channel.ResetAccountPassword(data);
		}
		public Task<string> ResetAccountPasswordAsync(string data) {
			return base.Channel.ResetAccountPasswordAsync(data);
		}
		public int GetLogonAttempts(string data) {
			return base.Channel.GetLogonAttempts(data);
		}
		public Task<int> GetLogonAttemptsAsync(string data) {
			return base.Channel.GetLogonAttemptsAsync(data);
		}
		public bool UpdatePassword(string data, string data2) {
			return base.Channel.UpdatePassword(data, data2);
		}
		public Task<bool> UpdatePasswordAsync(string data, string data2) {
			return base.Channel.UpdatePasswordAsync(data, data2);
		}
		public string GetUserDetail(string data) {
			return base.Channel.GetUserDetail(data);
		}
		public Task<string> GetUserDetailAsync(string data) {
			return base.Channel.GetUserDetailAsync(data);
		}
		public string GetFunctionAccess(string data) {
			return base.Channel.GetFunctionAccess(data);
		}
		public Task<string> GetFunctionAccessAsync(string data) {
			return base.Channel.GetFunctionAccessAsync(data);
		}
		public void SetFunctionAccess(string data) {
			base.Channel.SetFunctionAccess(data);
		}
		public Task SetFunctionAccessAsync(string data) {
			return base.Channel.SetFunctionAccessAsync(data);
		}
		public string GetFunctions() {
			return base.Channel.GetFunctions();
		}
		public Task<string> GetFunctionsAsync() {
			return base.Channel.GetFunctionsAsync();
		}
		public void SendJSONFiles(string data, string data2, string data3, byte[] data4, byte[] data5) {
			base.Channel.SendJSONFiles(data, data2, data3, data4, data5);
		}
		public Task SendJSONFilesAsync(string data, string data2, string data3, byte[] data4, byte[] data5) {
			return base.Channel.SendJSONFilesAsync(data, data2, data3, data4, data5);
		}
		public List<string> GetDynamoScriptList() {
			return base.Channel.GetDynamoScriptList();
		}
		public Task<List<string>> GetDynamoScriptListAsync() {
			return base.Channel.GetDynamoScriptListAsync();
		}
		public byte[] GetSpecificationFile(string data, string data2) {
			return base.Channel.GetSpecificationFile(data, data2);
		}
		public Task<byte[]> GetSpecificationFileAsync(string data, string data2) {
			return base.Channel.GetSpecificationFileAsync(data, data2);
		}
		public string GetAvailableSpecifications(string data) {
			return base.Channel.GetAvailableSpecifications(data);
		}
		public Task<string> GetAvailableSpecificationsAsync(string data) {
			return base.Channel.GetAvailableSpecificationsAsync(data);
		}
		public string GetLatestVersion() {
			return base.Channel.GetLatestVersion();
		}
		public Task<string> GetLatestVersionAsync() {
			return base.Channel.GetLatestVersionAsync();
		}
		public string GetBIMVersionFiles(string data) {
			return base.Channel.GetBIMVersionFiles(data);
		}
		public Task<string> GetBIMVersionFilesAsync(string data) {
			return base.Channel.GetBIMVersionFilesAsync(data);
		}
		public string GetBIMHelp(string data) {
			return base.Channel.GetBIMHelp(data);
		}
		public Task<string> GetBIMHelpAsync(string data) {
			return base.Channel.GetBIMHelpAsync(data);
		}
	}
}
