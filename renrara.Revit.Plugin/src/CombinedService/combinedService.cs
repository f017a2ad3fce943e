#pragma warning disable 1591

namespace renrara.Revit.Plugin.CombinedService {
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Collections.Generic;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CombinedService.ICombined")]
    internal interface ICombined {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetDomainDoorFields", ReplyAction="http://tempuri.org/IManagement/GetDomainDoorFieldsResponse")]
        string GetDomainDoorFields(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetDomainDoorFields", ReplyAction="http://tempuri.org/IManagement/GetDomainDoorFieldsResponse")]
        System.Threading.Tasks.Task<string> GetDomainDoorFieldsAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/EnableBIMApp", ReplyAction="http://tempuri.org/IManagement/EnableBIMAppResponse")]
        bool EnableBIMApp(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/EnableBIMApp", ReplyAction="http://tempuri.org/IManagement/EnableBIMAppResponse")]
        System.Threading.Tasks.Task<bool> EnableBIMAppAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/DisableBIMApp", ReplyAction="http://tempuri.org/IManagement/DisableBIMAppResponse")]
        bool DisableBIMApp(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/DisableBIMApp", ReplyAction="http://tempuri.org/IManagement/DisableBIMAppResponse")]
        System.Threading.Tasks.Task<bool> DisableBIMAppAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/SearchForUser", ReplyAction="http://tempuri.org/IManagement/SearchForUserResponse")]
        string SearchForUser(string option, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/SearchForUser", ReplyAction="http://tempuri.org/IManagement/SearchForUserResponse")]
        System.Threading.Tasks.Task<string> SearchForUserAsync(string option, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetAllUsers", ReplyAction="http://tempuri.org/IManagement/GetAllUsersResponse")]
        string GetAllUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetAllUsers", ReplyAction="http://tempuri.org/IManagement/GetAllUsersResponse")]
        System.Threading.Tasks.Task<string> GetAllUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetCountries", ReplyAction="http://tempuri.org/IManagement/GetCountriesResponse")]
        string GetCountries();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetCountries", ReplyAction="http://tempuri.org/IManagement/GetCountriesResponse")]
        System.Threading.Tasks.Task<string> GetCountriesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetCountryUsers", ReplyAction="http://tempuri.org/IManagement/GetCountryUsersResponse")]
        string GetCountryUsers(int countryID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetCountryUsers", ReplyAction="http://tempuri.org/IManagement/GetCountryUsersResponse")]
        System.Threading.Tasks.Task<string> GetCountryUsersAsync(int countryID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/AddCountry", ReplyAction="http://tempuri.org/IManagement/AddCountryResponse")]
        bool AddCountry(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/AddCountry", ReplyAction="http://tempuri.org/IManagement/AddCountryResponse")]
        System.Threading.Tasks.Task<bool> AddCountryAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/SetSpecifier", ReplyAction="http://tempuri.org/IManagement/SetSpecifierResponse")]
        void SetSpecifier(int userID, int countryID, long specifierID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/SetSpecifier", ReplyAction="http://tempuri.org/IManagement/SetSpecifierResponse")]
        System.Threading.Tasks.Task SetSpecifierAsync(int userID, int countryID, long specifierID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetSpecifier", ReplyAction="http://tempuri.org/IManagement/GetSpecifierResponse")]
        long GetSpecifier(int userID, int countryID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IManagement/GetSpecifier", ReplyAction="http://tempuri.org/IManagement/GetSpecifierResponse")]
        System.Threading.Tasks.Task<long> GetSpecifierAsync(int userID, int countryID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAudit/Log", ReplyAction="http://tempuri.org/IAudit/LogResponse")]
        void Log(string info, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAudit/Log", ReplyAction="http://tempuri.org/IAudit/LogResponse")]
        System.Threading.Tasks.Task LogAsync(string info, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAudit/GetAuditTrail", ReplyAction="http://tempuri.org/IAudit/GetAuditTrailResponse")]
        string GetAuditTrail(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAudit/GetAuditTrail", ReplyAction="http://tempuri.org/IAudit/GetAuditTrailResponse")]
        System.Threading.Tasks.Task<string> GetAuditTrailAsync(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAudit/GetUserAuditTrail", ReplyAction="http://tempuri.org/IAudit/GetUserAuditTrailResponse")]
        string GetUserAuditTrail(string data, int length);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAudit/GetUserAuditTrail", ReplyAction="http://tempuri.org/IAudit/GetUserAuditTrailResponse")]
        System.Threading.Tasks.Task<string> GetUserAuditTrailAsync(string data, int length);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProject/SaveProject", ReplyAction="http://tempuri.org/IProject/SaveProjectResponse")]
        void SaveProject(string info, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProject/SaveProject", ReplyAction="http://tempuri.org/IProject/SaveProjectResponse")]
        System.Threading.Tasks.Task SaveProjectAsync(string info, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProject/GetProject", ReplyAction="http://tempuri.org/IProject/GetProjectResponse")]
        string GetProject(string info, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IProject/GetProject", ReplyAction="http://tempuri.org/IProject/GetProjectResponse")]
        System.Threading.Tasks.Task<string> GetProjectAsync(string info, string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/SetUserApplicationVersion", ReplyAction="http://tempuri.org/ICombined/SetUserApplicationVersionResponse")]
        void SetUserApplicationVersion(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/SetUserApplicationVersion", ReplyAction="http://tempuri.org/ICombined/SetUserApplicationVersionResponse")]
        System.Threading.Tasks.Task SetUserApplicationVersionAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetPracticeFiles", ReplyAction="http://tempuri.org/ICombined/GetPracticeFilesResponse")]
        System.Collections.Generic.List<string> GetPracticeFiles(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetPracticeFiles", ReplyAction="http://tempuri.org/ICombined/GetPracticeFilesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetPracticeFilesAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/CheckEmailExists", ReplyAction="http://tempuri.org/ICombined/CheckEmailExistsResponse")]
        bool CheckEmailExists(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/CheckEmailExists", ReplyAction="http://tempuri.org/ICombined/CheckEmailExistsResponse")]
        System.Threading.Tasks.Task<bool> CheckEmailExistsAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/IsLoggedOn", ReplyAction="http://tempuri.org/ICombined/IsLoggedOnResponse")]
        string IsLoggedOn(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/IsLoggedOn", ReplyAction="http://tempuri.org/ICombined/IsLoggedOnResponse")]
        System.Threading.Tasks.Task<string> IsLoggedOnAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/PeformLogon", ReplyAction="http://tempuri.org/ICombined/PeformLogonResponse")]
        string PeformLogon(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/PeformLogon", ReplyAction="http://tempuri.org/ICombined/PeformLogonResponse")]
        System.Threading.Tasks.Task<string> PeformLogonAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/ResetUpdatePassword", ReplyAction="http://tempuri.org/ICombined/ResetUpdatePasswordResponse")]
        bool ResetUpdatePassword(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/ResetUpdatePassword", ReplyAction="http://tempuri.org/ICombined/ResetUpdatePasswordResponse")]
        System.Threading.Tasks.Task<bool> ResetUpdatePasswordAsync(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetLogonAttemptData", ReplyAction="http://tempuri.org/ICombined/GetLogonAttemptDataResponse")]
        string GetLogonAttemptData(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetLogonAttemptData", ReplyAction="http://tempuri.org/ICombined/GetLogonAttemptDataResponse")]
        System.Threading.Tasks.Task<string> GetLogonAttemptDataAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/ResetAccountPassword", ReplyAction="http://tempuri.org/ICombined/ResetAccountPasswordResponse")]
        string ResetAccountPassword(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/ResetAccountPassword", ReplyAction="http://tempuri.org/ICombined/ResetAccountPasswordResponse")]
        System.Threading.Tasks.Task<string> ResetAccountPasswordAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetLogonAttempts", ReplyAction="http://tempuri.org/ICombined/GetLogonAttemptsResponse")]
        int GetLogonAttempts(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetLogonAttempts", ReplyAction="http://tempuri.org/ICombined/GetLogonAttemptsResponse")]
        System.Threading.Tasks.Task<int> GetLogonAttemptsAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/UpdatePassword", ReplyAction="http://tempuri.org/ICombined/UpdatePasswordResponse")]
        bool UpdatePassword(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/UpdatePassword", ReplyAction="http://tempuri.org/ICombined/UpdatePasswordResponse")]
        System.Threading.Tasks.Task<bool> UpdatePasswordAsync(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetUserDetail", ReplyAction="http://tempuri.org/ICombined/GetUserDetailResponse")]
        string GetUserDetail(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetUserDetail", ReplyAction="http://tempuri.org/ICombined/GetUserDetailResponse")]
        System.Threading.Tasks.Task<string> GetUserDetailAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetFunctionAccess", ReplyAction="http://tempuri.org/ICombined/GetFunctionAccessResponse")]
        string GetFunctionAccess(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetFunctionAccess", ReplyAction="http://tempuri.org/ICombined/GetFunctionAccessResponse")]
        System.Threading.Tasks.Task<string> GetFunctionAccessAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/SetFunctionAccess", ReplyAction="http://tempuri.org/ICombined/SetFunctionAccessResponse")]
        void SetFunctionAccess(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/SetFunctionAccess", ReplyAction="http://tempuri.org/ICombined/SetFunctionAccessResponse")]
        System.Threading.Tasks.Task SetFunctionAccessAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetFunctions", ReplyAction="http://tempuri.org/ICombined/GetFunctionsResponse")]
        string GetFunctions();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetFunctions", ReplyAction="http://tempuri.org/ICombined/GetFunctionsResponse")]
        System.Threading.Tasks.Task<string> GetFunctionsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/SendJSONFiles", ReplyAction="http://tempuri.org/ICombined/SendJSONFilesResponse")]
        void SendJSONFiles(string data, string data2, string data3, byte[] data4, byte[] data5);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/SendJSONFiles", ReplyAction="http://tempuri.org/ICombined/SendJSONFilesResponse")]
        System.Threading.Tasks.Task SendJSONFilesAsync(string data, string data2, string data3, byte[] data4, byte[] data5);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetDynamoScriptList", ReplyAction="http://tempuri.org/ICombined/GetDynamoScriptListResponse")]
        System.Collections.Generic.List<string> GetDynamoScriptList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetDynamoScriptList", ReplyAction="http://tempuri.org/ICombined/GetDynamoScriptListResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetDynamoScriptListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetSpecificationFile", ReplyAction="http://tempuri.org/ICombined/GetSpecificationFileResponse")]
        byte[] GetSpecificationFile(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetSpecificationFile", ReplyAction="http://tempuri.org/ICombined/GetSpecificationFileResponse")]
        System.Threading.Tasks.Task<byte[]> GetSpecificationFileAsync(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetAvailableSpecifications", ReplyAction="http://tempuri.org/ICombined/GetAvailableSpecificationsResponse")]
        string GetAvailableSpecifications(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetAvailableSpecifications", ReplyAction="http://tempuri.org/ICombined/GetAvailableSpecificationsResponse")]
        System.Threading.Tasks.Task<string> GetAvailableSpecificationsAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetLatestVersion", ReplyAction="http://tempuri.org/ICombined/GetLatestVersionResponse")]
        string GetLatestVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetLatestVersion", ReplyAction="http://tempuri.org/ICombined/GetLatestVersionResponse")]
        System.Threading.Tasks.Task<string> GetLatestVersionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetBIMVersionFiles", ReplyAction="http://tempuri.org/ICombined/GetBIMVersionFilesResponse")]
        string GetBIMVersionFiles(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetBIMVersionFiles", ReplyAction="http://tempuri.org/ICombined/GetBIMVersionFilesResponse")]
        System.Threading.Tasks.Task<string> GetBIMVersionFilesAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetBIMHelp", ReplyAction="http://tempuri.org/ICombined/GetBIMHelpResponse")]
        string GetBIMHelp(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICombined/GetBIMHelp", ReplyAction="http://tempuri.org/ICombined/GetBIMHelpResponse")]
        System.Threading.Tasks.Task<string> GetBIMHelpAsync(string data);
    }
}

namespace renrara.Revit.Plugin.CombinedService
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CombinedService.IRegistration")]
    internal interface IRegistration {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetImageLibraryS", ReplyAction="http://tempuri.org/IRegistration/GetImageLibrarySResponse")]
        string GetImageLibraryS(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetImageLibraryS", ReplyAction="http://tempuri.org/IRegistration/GetImageLibrarySResponse")]
        System.Threading.Tasks.Task<string> GetImageLibrarySAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetImageLibrary", ReplyAction="http://tempuri.org/IRegistration/GetImageLibraryResponse")]
        byte[] GetImageLibrary(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetImageLibrary", ReplyAction="http://tempuri.org/IRegistration/GetImageLibraryResponse")]
        System.Threading.Tasks.Task<byte[]> GetImageLibraryAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/Register", ReplyAction="http://tempuri.org/IRegistration/RegisterResponse")]
        bool Register(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/Register", ReplyAction="http://tempuri.org/IRegistration/RegisterResponse")]
        System.Threading.Tasks.Task<bool> RegisterAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/UpdateRegistration", ReplyAction="http://tempuri.org/IRegistration/UpdateRegistrationResponse")]
        bool UpdateRegistration(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/UpdateRegistration", ReplyAction="http://tempuri.org/IRegistration/UpdateRegistrationResponse")]
        System.Threading.Tasks.Task<bool> UpdateRegistrationAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/UpdateRegistrationLicense", ReplyAction="http://tempuri.org/IRegistration/UpdateRegistrationLicenseResponse")]
        bool UpdateRegistrationLicense(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/UpdateRegistrationLicense", ReplyAction="http://tempuri.org/IRegistration/UpdateRegistrationLicenseResponse")]
        System.Threading.Tasks.Task<bool> UpdateRegistrationLicenseAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetRegistrationInformation", ReplyAction="http://tempuri.org/IRegistration/GetRegistrationInformationResponse")]
        string GetRegistrationInformation(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetRegistrationInformation", ReplyAction="http://tempuri.org/IRegistration/GetRegistrationInformationResponse")]
        System.Threading.Tasks.Task<string> GetRegistrationInformationAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetRegisteredUsers", ReplyAction="http://tempuri.org/IRegistration/GetRegisteredUsersResponse")]
        string GetRegisteredUsers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetRegisteredUsers", ReplyAction="http://tempuri.org/IRegistration/GetRegisteredUsersResponse")]
        System.Threading.Tasks.Task<string> GetRegisteredUsersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetRegisteredDomainUsers", ReplyAction="http://tempuri.org/IRegistration/GetRegisteredDomainUsersResponse")]
        string GetRegisteredDomainUsers(string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetRegisteredDomainUsers", ReplyAction="http://tempuri.org/IRegistration/GetRegisteredDomainUsersResponse")]
        System.Threading.Tasks.Task<string> GetRegisteredDomainUsersAsync(string domain);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/DeActivateUser", ReplyAction="http://tempuri.org/IRegistration/DeActivateUserResponse")]
        bool DeActivateUser(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/DeActivateUser", ReplyAction="http://tempuri.org/IRegistration/DeActivateUserResponse")]
        System.Threading.Tasks.Task<bool> DeActivateUserAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/DeActivate", ReplyAction="http://tempuri.org/IRegistration/DeActivateResponse")]
        bool DeActivate(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/DeActivate", ReplyAction="http://tempuri.org/IRegistration/DeActivateResponse")]
        System.Threading.Tasks.Task<bool> DeActivateAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/ActivateUser", ReplyAction="http://tempuri.org/IRegistration/ActivateUserResponse")]
        bool ActivateUser(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/ActivateUser", ReplyAction="http://tempuri.org/IRegistration/ActivateUserResponse")]
        System.Threading.Tasks.Task<bool> ActivateUserAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/Activate", ReplyAction="http://tempuri.org/IRegistration/ActivateResponse")]
        bool Activate(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/Activate", ReplyAction="http://tempuri.org/IRegistration/ActivateResponse")]
        System.Threading.Tasks.Task<bool> ActivateAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/DeleteUser", ReplyAction="http://tempuri.org/IRegistration/DeleteUserResponse")]
        void DeleteUser(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/DeleteUser", ReplyAction="http://tempuri.org/IRegistration/DeleteUserResponse")]
        System.Threading.Tasks.Task DeleteUserAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/Delete", ReplyAction="http://tempuri.org/IRegistration/DeleteResponse")]
        void Delete(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/Delete", ReplyAction="http://tempuri.org/IRegistration/DeleteResponse")]
        System.Threading.Tasks.Task DeleteAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendrenraraEmail", ReplyAction="http://tempuri.org/IRegistration/SendrenraraEmailResponse")]
        void SendrenraraEmail(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendrenraraEmail", ReplyAction="http://tempuri.org/IRegistration/SendrenraraEmailResponse")]
        System.Threading.Tasks.Task SendrenraraEmailAsync(string data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendEmail", ReplyAction="http://tempuri.org/IRegistration/SendEmailResponse")]
        void SendEmail(string data, string data2, string data3, string data4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendEmail", ReplyAction="http://tempuri.org/IRegistration/SendEmailResponse")]
        System.Threading.Tasks.Task SendEmailAsync(string data, string data2, string data3, string data4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendOpenings", ReplyAction="http://tempuri.org/IRegistration/SendOpeningsResponse")]
        void SendOpenings(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendOpenings", ReplyAction="http://tempuri.org/IRegistration/SendOpeningsResponse")]
        System.Threading.Tasks.Task SendOpeningsAsync(string data, string data2);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendOpeningsNEW", ReplyAction="http://tempuri.org/IRegistration/SendOpeningsNEWResponse")]
        void SendOpeningsNEW(string data, string data2, string data3, string data4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendOpeningsNEW", ReplyAction="http://tempuri.org/IRegistration/SendOpeningsNEWResponse")]
        System.Threading.Tasks.Task SendOpeningsNEWAsync(string data, string data2, string data3, string data4);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendOpeningsNEWER", ReplyAction="http://tempuri.org/IRegistration/SendOpeningsNEWERResponse")]
        void SendOpeningsNEWER(string data, string data2, string data3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/SendOpeningsNEWER", ReplyAction="http://tempuri.org/IRegistration/SendOpeningsNEWERResponse")]
        System.Threading.Tasks.Task SendOpeningsNEWERAsync(string data, string data2, string data3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetSpecification", ReplyAction="http://tempuri.org/IRegistration/GetSpecificationResponse")]
        string GetSpecification(string data, string data2, string data3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetSpecification", ReplyAction="http://tempuri.org/IRegistration/GetSpecificationResponse")]
        System.Threading.Tasks.Task<string> GetSpecificationAsync(string data, string data2, string data3);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetProductURL", ReplyAction="http://tempuri.org/IRegistration/GetProductURLResponse")]
        string GetProductURL(string data, long productID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRegistration/GetProductURL", ReplyAction="http://tempuri.org/IRegistration/GetProductURLResponse")]
        System.Threading.Tasks.Task<string> GetProductURLAsync(string data, long productID);
    }
}

#pragma warning restore 1591
