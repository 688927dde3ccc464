/*
 * Enumerations shared across the program, each member tagged with a DescriptionAttribute text that
 * code can read through reflection. Actions numbers its members in blocks: SYSTEM_EVENT is 1000,
 * user and security actions count up from ADD_USER = 2000, and device and data actions count up
 * from CONFIGURE_DEVICE = 3000. Permissions counts from 0 in declaration order, ending with
 * EDIT_SYSTEM_SETTINGS_DATA = 6.
 */
using System.ComponentModel;

namespace Meltetix
{
    public enum Actions
    {
        [Description("System Event")]SYSTEM_EVENT = 1000,
        [Description("Add User")]ADD_USER = 2000,
        /// <summary>
        /// Implicit values follow the block start, so EDIT_USER is 2001, LOGIN is 2005 and
        /// CHANGE_SYSTEM_OPTINOS is 2013. Inserting a member shifts every later value in its block.
        /// </summary>
        [Description("Revise User")]EDIT_USER,
        [Description("Lock User")]LOCK_USER,
        [Description("Unlock User")]UNLOCK_USER,
        [Description("Channge Password")]CHANGE_PASSWORD,
        [Description("Login")]LOGIN,
        [Description("Logout")]LOGOUT,
        [Description("New Signature")]ADD_MEANING,
        [Description("Edit Meaning")]EDIT_MEANING,
        [Description("Channge Meaning")]CHANGE_USER_MEANING,
        [Description("Delete Meaning")]DELETE_MEANING,
        [Description("Change Permissions")]CHANGE_RIGHTS,
        [Description("Change Secunity Policy")]CHANGE_SECURITY_POLICY,
        [Description("Change System Settings")]CHANGE_SYSTEM_OPTINOS,
        [Description("Configure Device")]CONFIGURE_DEVICE = 3000,
        [Description("Read Data")]DOWNLOAD_DATA,
        [Description("Save Data")]SAVE_DATA,
        [Description("Sign Data")]SIGN_DATA,
        [Description("Import Data")]IMPORT_DATA,
        [Description("Delete Data")]DELETE_RECORD,
        [Description("CARLIBRAYTION")]CARLIBRAYTION,
        [Description("QUICKFORMAT")]QUICKFORMAT

    };

    public enum Permissions
    {
        [Description("SETUP_DEVICE")]SETUP_DEVICE,
        [Description("SIGN_DATA")]SIGN_DATA,
        [Description("CHANGE_OPTIONS")]CHANGE_OPTIONS,
        [Description("EDIT_DATA")]EDIT_DATA,
        [Description("DELETE_DATA")]DELETE_DATA,
        [Description("VIEW_AUDIT_HISTORY")]VIEW_AUDIT_HISTORY,
        [Description("EDIT_SYSTEM_SETTINGS_DATA")]EDIT_SYSTEM_SETTINGS_DATA
    }
}
