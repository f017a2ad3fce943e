/*
 * Declares storage operations for a user's Registration, its registration date and a list of
 * FunctionAccess entries, plus a check whether the stored function access matches a given
 * registration.
 */
using System.Collections.Generic;
using renrara.Revit.ObjectLite;
using System;

namespace renrara.Revit.Plugin
{
    public interface IStore
    {
        string EncryptedUserFile { get; }
        Registration GetRegistration();
        bool DeleteRegistrationFile();
        void SaveRegistration(Registration registration);
        void SaveRegistrationDate(DateTime registrationDate);
        bool DoesFunctionAccessMatchUser(Registration registration);
        void SaveFunctionAccess(List<FunctionAccess> access);
        List<FunctionAccess> GetFunctionAccess();
    }
}
