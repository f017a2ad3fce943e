using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autodesk.Revit.UI;
using renrara.Revit.Plugin.Forms;
using renrara.Revit.ObjectLite;

namespace renrara.Revit.Plugin;

class AccessManagement
{
   #region Properties
   static List<FunctionAccess>? _UserAccess;

   /// <summary>
   /// Functions mapped to true are allowed without registration or a server check:
   /// IsFunctionVisible and AllowCommand return Succeeded for them before any server lookup.
   /// Functions missing from this map count as denied.
   /// </summary>
   public static Dictionary<FunctionDefinition, bool> DefaultFunctionAccess = new()
   {
     {FunctionDefinition.HardwareApplication, false},
     {FunctionDefinition.RenameOpenings, true},
     {FunctionDefinition.DisplayReports, false},
     {FunctionDefinition.CreateSchedule, false},
     {FunctionDefinition.Options, true},
     {FunctionDefinition.ExportOpenings, true},
     {FunctionDefinition.ImportHardware, false},
     {FunctionDefinition.HelpCenter, false},
     {FunctionDefinition.ViewWebsite, true},
     {FunctionDefinition.ViewBIM, true},
     {FunctionDefinition.AboutBIMApp, true},
     {FunctionDefinition.OpeningsViewer, false},
     {FunctionDefinition.HighlightOpenings, false},
     {FunctionDefinition.RunDynamoScript, false},
     {FunctionDefinition.ViewInspection, false},
     {FunctionDefinition.Chat, false},
     {FunctionDefinition.VersionCompare, false},
   };

   /// <summary>
   /// These display strings are what GetUserAccess compares against FunctionAccess.FunctionName
   /// from the server or registry. Changing one stops that function from matching its stored entry.
   /// </summary>
   public static Dictionary<FunctionDefinition, string> FunctionNames = new()
   {
      {FunctionDefinition.HardwareApplication, "Hardware Application"},
      {FunctionDefinition.RenameOpenings, "Rename Openings"},
      {FunctionDefinition.DisplayReports, "Display Reports"},
      {FunctionDefinition.CreateSchedule, "Create a Schedule"},
      {FunctionDefinition.Options, "Options"},
      {FunctionDefinition.ExportOpenings, "Export Openings"},
      {FunctionDefinition.ImportHardware, "Import Hardware"},
      {FunctionDefinition.HelpCenter, "Help Center"},
      {FunctionDefinition.ViewWebsite, "View Website"},
      {FunctionDefinition.ViewBIM, "View BIM"},
      {FunctionDefinition.AboutBIMApp, "About BIM App"},
      {FunctionDefinition.OpeningsViewer, "Openings Viewer"},
      {FunctionDefinition.HighlightOpenings, "Highlight Openings"},
      {FunctionDefinition.RunDynamoScript, "Run Dynamo Scripts"},
      {FunctionDefinition.ViewInspection, "View Inspection"},
      {FunctionDefinition.Chat, "Chat"},
      {FunctionDefinition.VersionCompare, "Version Compare"},
   };

   /// <summary>
   /// Track/Flag to determine whether <see cref="_UserAccess"/> was retrieved from the service as oppossed from
   /// being currently being pulled from registry.
   /// 
   /// Access to the API should be limited. This flag will help determine whether to re-pull data from registry if
   /// null.
   /// </summary>
   internal static bool UserAccessRefreshedFromServer = false;
   #endregion

   /// <summary>
   /// The next read of UserAccess goes back to the server, or to the registry when offline.
   /// </summary>
   public static void RefreshUserAccess()
   {
      //Forces all functions to need to re-verify user access.
      _UserAccess = null;
   }

   /// <summary>
   /// Clear the local object and simply get the information from the registry.
   /// </summary>
   public static void GetUserAccessFromFile()
   {
      _UserAccess = WindowsRegistry.GetFunctionAccess();
   }

   /// <summary>
   /// Forces a refresh of the user access data from the server, regardless of any current state.
   /// </summary>
   /// <returns></returns>
   public static async Task RefreshUserAccessFromServer()
   {
      // The result is written to the registry so a later offline session can read it through the
      // offline branch of UserAccess or GetUserAccessFromFile.
      _UserAccess = await ServiceClient.GetFunctionAccess(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo!));
      UserAccessRefreshedFromServer = true;
      WindowsRegistry.SaveFunctionAccess(_UserAccess);
      RevitLogger.Log($"User Access refreshed from server");
   }

   public static List<FunctionAccess>? UserAccess
   {
      get
      {
         try
         {
            // This is an expensive call so we are going to minimize the amount
            // of time it is used.
            if (_UserAccess == null)
            {
               // This will also pull in a flag whether to use the server or not.
               if (renraraNetwork.NetworkStatus.IsAvailable == false)
               {
                  RevitLogger.Log("Network appears to be offline - retrieving function access from registry...");
                  _UserAccess = WindowsRegistry.GetFunctionAccess();

                  if (_UserAccess == null)
                     return null;

                  if (_UserAccess.Count <= 0)
                     return null;

                  return _UserAccess;
               }

               RevitLogger.Log($"User access data is null - retrieving function access...");
               // The async call runs on the thread pool and is waited on there, so it does not
               // resume on the Revit UI thread that is blocked here.
               _UserAccess = Task.Run(() => ServiceClient.GetFunctionAccess(Encryption.SerializeAndEncrypt(AccountManagement.RegistrationInfo!)).GetAwaiter().GetResult()).Result;
               UserAccessRefreshedFromServer = true;
            }

            return _UserAccess;
         }
         catch (Exception ex)
         {
            RevitLogger.Log($"Unable to retrieve User Function Access", ex);
            return null;
         }
      }
   }

   /// <summary>
   /// Checks the hard coded values for default access where the key is the function.
   /// 
   /// The desired design is to use the default access of a function if the user is not
   /// registered.  If the user is registered then check with the server for the user's
   /// access list.
   /// </summary>
   /// <param name="function"></param>
   /// <returns>True, if the user has access to use the function</returns>
   public static bool DoesUserHaveDefaultFunctionAccess(FunctionDefinition function)
   {
      return DefaultFunctionAccess.ContainsKey(function) && DefaultFunctionAccess[function];
   }

   /// <summary>
   /// There is no need for a test for null.
   /// </summary>
   /// <param name="function"></param>
   /// <returns></returns>
   public static FunctionAccess GetUserAccess(FunctionDefinition function)
   {
      // The default is set first, so no network, no matching entry or an exception all return the
      // hard-coded DefaultFunctionAccess value.
      var result = new FunctionAccess { AllowAccess = DoesUserHaveDefaultFunctionAccess(function) }; //This only checks the default value.  We should see a valid name next.
      try
      {
         string name = GetFunctionName(function);
         // GetFunctionName falls back to the enum name, so this branch is taken only when
         // FunctionNames maps a function to an empty string.
         if (string.IsNullOrEmpty(name))
         {
            return new FunctionAccess() { AllowAccess = false, FunctionName = "UNKNOWN" };
         }
         result.FunctionName = name;

         //UserAccess should only be null in this method or from the refresh function.
         if (UserAccess == null)
            return result;

         int index = UserAccess.FindIndex(match => match.FunctionName == name);
         // A matching entry from the server or registry overrides the default in either direction.
         return index == -1 ? result : UserAccess[index]; //Returns the default value set above because it is not found in the user access list.
      }
      catch (Exception ex)
      {
         RevitLogger.Log($"GetUserAccess({function})", ex);
         return result;
      }
   }

   public static string GetFunctionName(FunctionDefinition function)
   {
      if (FunctionNames.ContainsKey(function))
      {
         return FunctionNames[function];
      }

      RevitLogger.Log($"Function name not found for {function} - returning enum name as fallback.");
      return function.ToString();
   }

   /// <summary>
   /// Failed means unregistered and not allowed by default. Cancelled means registered but denied,
   /// or an error occurred.
   /// </summary>
   public static Result IsFunctionVisible(FunctionDefinition function)
   {
      try
      {
         bool isRegistered = AccountManagement.CheckRegistration();
         bool functionIsDefaultTrue = DoesUserHaveDefaultFunctionAccess(function);

         if (!isRegistered && !functionIsDefaultTrue)
            return Result.Failed;

         if (functionIsDefaultTrue)
            return Result.Succeeded;

         if (GetUserAccess(function).AllowAccess)
            return Result.Succeeded;
         else
            return Result.Cancelled;
      }
      catch (Exception ex)
      {
         RevitLogger.Log($"IsFunctionVisible({function})", ex);
         return Result.Cancelled;
      }
   }

   /// <summary>
   /// The main difference here is that the registration is not checked first.  The function should have
   /// been checked when ExternalCommand.Execute was called.
   /// </summary>
   /// <param name="function"></param>
   /// <returns></returns>
   public static Result CheckFunctionAccess(FunctionDefinition function)
   {
      if (GetUserAccess(function).AllowAccess)
         return Result.Succeeded;
      else
         return Result.Cancelled;
   }

   /// <summary>
   /// Agreements are handled before the default-access shortcut, so a registered user must accept
   /// the terms even for default functions.
   /// </summary>
   internal static Result AllowCommand(FunctionDefinition function)
   {
      bool isRegistered = AccountManagement.CheckRegistration();
      bool functionIsDefaultTrue = DoesUserHaveDefaultFunctionAccess(function);

      // Agreement checks and accept stuff
      if (renraraPlugin.Agreements.Count == 0 && !renraraPlugin.IsOffline)
      {
         Task.Run(() => renraraPlugin.FetchAgreements()).GetAwaiter().GetResult();
      }
      var BIMRequired = renraraPlugin.Agreements.Any(match => match.AgreementExists == false);

      // An empty agreement list counts as needing acceptance.
      BIMRequired = BIMRequired || renraraPlugin.Agreements.Count == 0;
      
      if (isRegistered)
      {
         // Offline, the dialog is skipped even when acceptance is required.
         if (BIMRequired && renraraPlugin.IsOffline == false)
         {
            using (TermsAndConditions TTB = new(renraraPlugin.Agreements, AgreementType.BIM, true))
            {
               if (TTB.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) //if the form was closed with a cancel button - then we cancel the command call.
               {
                  RevitLogger.LogInfo("User has cancelled the Terms and Conditions dialog.");
                  return Result.Cancelled;
               }
            }
         }
      }

      if (!isRegistered && !functionIsDefaultTrue)
         return Result.Failed;

      if (functionIsDefaultTrue)
         return Result.Succeeded;

      var shouldLogon = Task.Run(() => AccountManagement.ShouldLogon().GetAwaiter().GetResult()).Result;

      if (shouldLogon)
      {
         var status = AccountManagement.ManageAccount(null);

         // A cancelled logon still clears the cache and rechecks, so the command can run if the
         // server grants access anyway.
         if (status == ManageAccountStatus.Cancelled)
         {
            RefreshUserAccess();
            return CheckFunctionAccess(function);
         }

         if (status != ManageAccountStatus.Success)
            return Result.Cancelled;

         //This should not need to be done - the button list should have registered the
         //click event to the object by now.
         if (status == ManageAccountStatus.Success)
         {
            RefreshUserAccess();
            return CheckFunctionAccess(function);
         }
      }

      //If not, see if we have access through the server.
      return CheckFunctionAccess(function);
   }
}
