/*
 * Keeps the process-wide user access level as static state. The level is set in one of two modes
 * read from a binary configuration file. In Windows-group mode, Login impersonates a Windows
 * account and the level comes from that account's group membership. In password mode, one shared
 * password raises the level to Engineer. The static constructor loads the configuration before any
 * member runs, and every change of level goes through a compare-then-raise step, so
 * UserAccessLevelChanged fires only when the value really changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Security.Principal;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.DirectoryServices;

namespace RALNOZA.QTMSecurity
{
	#region Enums
	/// <summary>
	/// The values rise with privilege, so the Is* properties can use &gt;= and a higher level
	/// includes every lower one.
	/// </summary>
	public enum AccessLevel
	{
		Operator		=  0,
		Technician		=  1,
		Engineer		=  2,
	}
	#endregion

	public class QSecurity
	{
		#region Constants
		//The default builtin security groups
		internal const string QSPR_OPERATORS			= "QSPR Operators";
		internal const string QSPR_TECHNICIANS			= "QSPR Technicians";
		internal const string QSPR_ENGINEERS			= "QSPR Engineers";
		internal const string QTM_TECHNICIANS			= "QTM Technicians";
		internal const string QTM_ENGINEERS				= "QTM Engineers";
		//The constants in Local (builtin) security groups
		internal const string BUILTIN_QSPR_POWER_USERS	= @"\QSPR Power Users";		//Should equal QTW (Engineer)
		internal const string BUILTIN_QSPR_TECH_USERS	= @"\QSPR Tech Users";		//Should equal QTW (Technician)
		internal const string BUILTIN_QTM_POWER_USERS	= @"\QTM Power Users";		//Should equal QTM (Engineer)
		internal const string BUILTIN_QTM_TECH_USERS	= @"\QTM Tech Users"; 		//Should equal QTM (Technician)
		//Security configuration constants.
		internal const string	SECURITY_CONFIG_FOLDER	= @"C:\Talvavan\Common\Security";
		internal const string	SECURITY_CONFIG_FILE	= "Security.config";
		#endregion
		#region Static Data Members
		/// <summary>
		/// Raised on the thread that changed the level, with the string "QSecurity" as sender.
		/// </summary>
		public static event UserAccessLevelChangedEventHandler			UserAccessLevelChanged;
		/// <summary>
		/// Kept so that Logout can undo the impersonation begun by Login.
		/// </summary>
		private static System.Security.Principal.WindowsImpersonationContext		impersonationContext;
		private static bool																impersonating;
		//This is the level assigned to the current user
		private static AccessLevel														userAccessLevel;
		private static SecurityConfiguration											securityConfig;
		#endregion

		//This needs to occur after all the event handlers and/or static variables are instantiated.
		#region Constructors
		static QSecurity()
		{
			impersonationContext	= null;
			impersonating			= false;
			userAccessLevel			= AccessLevel.Operator;
			// This default is used when no configuration file exists. Its mode is the enum's zero
			// value, WindowsUserGroup, and its password is unset.
			securityConfig			= new SecurityConfiguration();

			// Makes Thread.CurrentPrincipal a WindowsPrincipal for this application domain.
			AppDomain.CurrentDomain.SetPrincipalPolicy(System.Security.Principal.PrincipalPolicy.WindowsPrincipal);
			// Runs after the defaults above because a readable file replaces securityConfig
			// entirely. An exception here, for example when the folder cannot be created, surfaces
			// as a TypeInitializationException on first use of QSecurity.
			LoadSecurityConfig();

		}
		#endregion

		#region External Functions and Events
		#region LogonUser
		[DllImport("advapi32.dll", SetLastError=true)]
		static extern bool LogonUser(
			string	principal,
			string	domain,
			string	password,
			LogonTypes	logonType,
			LogonProviders	logonProvider,
			out IntPtr	token);	
		#endregion

		#region CloseHandle
		[DllImport("kernel32.dll", SetLastError = true)]
		static extern bool CloseHandle(IntPtr handle);
		#endregion

		#region GetLastError
		[DllImport("Kernel32.dll")]
		static extern int GetLastError();
		#endregion
		#endregion

		#region Windows User Authte 
		#region Login
		/// <summary>
		/// Any earlier impersonation is undone first so the new identity does not stack on the old
		/// one. LogonUser then checks the credentials as an interactive logon. On success the token
		/// is impersonated and the level is recomputed. The method returns LogonUser's result even
		/// if impersonation then fails silently, and any exception becomes false.
		/// </summary>
		public static bool Login(string userName, string password, string domain)
		{
			try
			{
				//Logout if already logged in
				if (impersonating == true)
				{
					Logout();
				}
				bool		returnValue;
				IntPtr		logonToken;
				returnValue = LogonUser(userName, domain, password, LogonTypes.Interactive, LogonProviders.Default, out logonToken);
				if (returnValue == true)
				{
					ImpersonateIdentity(logonToken);
				}
				return returnValue;
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region Logout
		/// <summary>
		/// Reverts to the process identity and then recomputes the level for that identity. It
		/// returns true also when nothing was being impersonated, and false only if Undo or the
		/// recompute throws.
		/// </summary>
		public static bool Logout()
		{
			try
			{
				if (impersonationContext != null)
				{
					impersonationContext.Undo();
					SetAccessLevel();
					impersonating = false;
					return true;
				}
				else
				{
					return true;
				}
			}
			catch
			{
				return false;
			}
		}
		#endregion
		#endregion

		#region Password Login
		#region PasswordLogin
		/// <summary>
		/// Compares the argument with the decrypted stored password. A match raises the level to
		/// Engineer whatever the current mode is. A mismatch leaves the level unchanged and returns
		/// false.
		/// </summary>
		public static bool PasswordLogin(string password)
		{
			try
			{
				if (securityConfig.Password == password)
				{
					SetAccessLevel(AccessLevel.Engineer);
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		#endregion
		#endregion

		#region PasswordLogout
		/// <summary>
		/// Drops the level to Operator in either mode and raises the event only if the level was
		/// higher.
		/// </summary>
		public static bool PasswordLogout()
		{
			try
			{

				SetAccessLevel(AccessLevel.Operator);
				return true;
			}
			catch
			{
			}
			return false;
		}
		#endregion

		#region ChangePassword
		/// <summary>
		/// Requires the Engineer level, a matching old password and an identical confirmation.
		/// Unlike its neighbours this method has no catch, so an exception rethrown by
		/// SaveSecurityConfig reaches the caller after the in-memory password has already changed.
		/// </summary>
		public static bool ChangePassword(string oldPass, string newPass, string confirmPass)
		{
			bool pwdChanged = false;
			if (IsEngineer == true
				&& securityConfig.Password == oldPass
				&& newPass == confirmPass)
			{
				securityConfig.Password = newPass;
				SaveSecurityConfig();
				pwdChanged = true;
			}
			return pwdChanged;
		}
		#endregion

		#region EnablePasswordMode
		/// <summary>
		/// Switches to password mode only for an Engineer who is not yet in that mode, and only
		/// with a non-empty password confirmed twice. Mode and password are set in memory before
		/// the save. A save failure therefore returns false but leaves password mode active for
		/// this process.
		/// </summary>
		public static bool EnablePasswordMode(string password, string confirmPass)
		{
			try
			{
				if (IsEngineer == true && IsPasswordMode == false &&
					password == confirmPass && !string.IsNullOrEmpty(password))
				{
					securityConfig.SecurityMode = SecurityMode.Password;
					securityConfig.Password = password;
					SaveSecurityConfig();
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		#endregion

		#region DisablePasswordMode
		/// <summary>
		/// Returns to Windows-group mode and saves. It then recomputes the level from group
		/// membership, so an Engineer who got that level from the password may drop to a lower one.
		/// The stored password stays in the configuration.
		/// </summary>
		public static bool DisablePasswordMode()
		{
			try
			{
				if (IsEngineer == true && IsPasswordMode == true)
				{
					securityConfig.SecurityMode = SecurityMode.WindowsUserGroup;
					SaveSecurityConfig();
					SetAccessLevel();
					return true;
				}
			}
			catch
			{
			}
			return false;
		}
		#endregion

		#region LoggedInWithPassword
		/// <summary>
		/// True only while in password mode at the Engineer level, the level that PasswordLogin
		/// grants.
		/// </summary>
		public static bool LoggedInWithPassword()
		{
			if (IsEngineer == true && IsPasswordMode == true)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region ImpersonateIdentity
		/// <summary>
		/// Wraps the logon token in a WindowsIdentity with the "NTLM" type, impersonates it, and
		/// stores the context for Logout before recomputing the level. If any step throws, the
		/// exception is swallowed and the remaining steps are skipped.
		/// </summary>
		private static void ImpersonateIdentity(IntPtr logonToken){
			try
			{
				WindowsIdentity identity		= new WindowsIdentity(logonToken, "NTLM", WindowsAccountType.Normal, true);
				impersonationContext			= identity.Impersonate();
				impersonating					= true;
				SetAccessLevel();
			}
			catch
			{
			}
		}
		#endregion

		#region GetConfigFilePath
		/// <summary>
		/// Creates the folder when it is missing so both loading and saving can open a path inside
		/// it. Directory errors propagate to the caller.
		/// </summary>
		private static string GetConfigFilePath()
		{
			if (Directory.Exists(SECURITY_CONFIG_FOLDER) == false)
			{
				Directory.CreateDirectory(SECURITY_CONFIG_FOLDER);
			}
			return Path.Combine(SECURITY_CONFIG_FOLDER, SECURITY_CONFIG_FILE);
		}
		#endregion

		#region LoadSecurityConfig
		/// <summary>
		/// Without a file, the constructor's defaults stay in place. A file that cannot be
		/// deserialized, or that holds types the binder rejects, is replaced in memory by a fresh
		/// Windows-group configuration. The file itself is left on disk.
		/// </summary>
		private static void LoadSecurityConfig()
		{
			string configFile = GetConfigFilePath();

			if (System.IO.File.Exists(configFile))
			{
				System.IO.FileStream fs = new System.IO.FileStream(configFile, System.IO.FileMode.Open);

				try
				{
					BinaryFormatter formatter = new BinaryFormatter();
					formatter.Binder = new SecurityConfigurationBinder();
					securityConfig = (SecurityConfiguration) formatter.Deserialize(fs);
				}
				catch (Exception ex)
				{
					securityConfig					= new SecurityConfiguration();
					securityConfig.SecurityMode		= SecurityMode.WindowsUserGroup;
					Console.WriteLine("Failed to read security configuration. " + ex.Message);
				}
				finally
				{
					fs.Close();
				}
			}
		}
		#endregion

		#region SaveSecuritySettings
		/// <summary>
		/// Public save entry point that writes only while password mode is active. In Windows-group
		/// mode it does nothing.
		/// </summary>
		public static void SaveSecuritySettings()
		{
			if (securityConfig.SecurityMode == SecurityMode.Password)
			{
				SaveSecurityConfig();
			}
		}
		#endregion

		#region SaveSecurityConfig
		private static void SaveSecurityConfig()
		{

			string configFile = GetConfigFilePath();
			// FileMode.Create truncates an existing file before the new content is written.
			System.IO.FileStream fs = new System.IO.FileStream(configFile, System.IO.FileMode.Create);
            
			try
			{
				BinaryFormatter formatter = new BinaryFormatter();
				formatter.Serialize(fs, securityConfig);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Failed to create security configuration. " + ex.Message);
				// Rethrown after logging so callers such as ChangePassword learn that the write
				// failed.
				throw;
			}
			finally
			{
				fs.Close();
			}

		}
		#endregion

		#region SetAccessLevel
		/// <summary>
		/// In password mode, recomputing always resets to Operator, so Login, Logout and
		/// DisablePasswordMode never grant a higher level there. Otherwise the level comes from
		/// group membership. Exceptions are only written to the console.
		/// </summary>
		public static void SetAccessLevel()
		{
			try
			{
				if (securityConfig.SecurityMode == SecurityMode.Password)
				{
					SetAccessLevel(AccessLevel.Operator);
				}
				else
				{
					AssignAccessUsingNetworkOrGroup();
				}
			}
			catch (Exception excp)
			{
				Console.WriteLine(excp.Message);
			}
		}
		#endregion

		#region SetAccessLevel
		/// <summary>
		/// Assigns the level and raises UserAccessLevelChanged only when it differs from the
		/// current one. Setting the same level twice therefore fires the event once.
		/// </summary>
		public static void SetAccessLevel(AccessLevel assignedAccessLevel)
		{
			try
			{
				if (userAccessLevel != assignedAccessLevel)
				{
					userAccessLevel = assignedAccessLevel;
					OnUserAccessLevelChanged();
				}
			}
			catch (Exception excp)
			{
				Console.WriteLine(excp.Message);
			}
		}
		#endregion

		#region AssignAccessUsingNetworkOrGroup
		private static void AssignAccessUsingNetworkOrGroup()
		{
			//Default for impersonation failure or higher level access
			System.Security.Principal.WindowsPrincipal userPrincipal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());

			string fullName =  userPrincipal.Identity.Name;
			
			string[] tmpAry;
			tmpAry = fullName.Split('\\');
			
			// The domain part of the account name, or the whole name when it has no backslash.
			string lclGroups = tmpAry[0];

			// Every branch below assigns a value, so this initial Technician is always replaced.
			AccessLevel	assignedAccessLevel = AccessLevel.Technician;

			if (userPrincipal.IsInRole(lclGroups + "\\" + QSPR_ENGINEERS))
			{
				assignedAccessLevel = AccessLevel.Engineer;
			}
			//This one does not work on a local workstation, since the CORP domain group "NA\QTM Engineers" is being referenced, and not a builtin group.
			//Therefore, it is only going to be in effect on a domain client.
			else if (userPrincipal.IsInRole(lclGroups + "\\" + QTM_ENGINEERS))
			{
				assignedAccessLevel = AccessLevel.Engineer;
			}

			//This is testing if the known domain is in NA and they are in the respective NA group
			else if (userPrincipal.IsInRole("NA" + "\\" + QTM_ENGINEERS) || userPrincipal.IsInRole("NA" + "\\" + QSPR_ENGINEERS))
			{
				assignedAccessLevel = AccessLevel.Engineer;
			}
			//This one is when the builtin QSPR Power User is referenced (this equals the QTW Engineer group).
			else if (userPrincipal.IsInRole(SystemInformation.ComputerName + BUILTIN_QSPR_POWER_USERS))
			{
				assignedAccessLevel = AccessLevel.Engineer;
			}
			//This one is when the builtin QTM Power User is referenced (this equals the QTM Engineer group).
			else if (userPrincipal.IsInRole(SystemInformation.ComputerName + BUILTIN_QTM_POWER_USERS))
			{
				{
					assignedAccessLevel = AccessLevel.Engineer;
				}

			}
			else if (userPrincipal.IsInRole(lclGroups + "\\" + QSPR_TECHNICIANS))
			{
				assignedAccessLevel = AccessLevel.Technician;
			}
			else if (userPrincipal.IsInRole(lclGroups + "\\" + QTM_TECHNICIANS))
			{
				assignedAccessLevel = AccessLevel.Technician;
			}
			else if (userPrincipal.IsInRole("NA" + "\\" + QTM_TECHNICIANS) || userPrincipal.IsInRole("NA" + "\\" + QSPR_TECHNICIANS))
			{
				assignedAccessLevel = AccessLevel.Technician;
			}
			else if (userPrincipal.IsInRole(SystemInformation.ComputerName + BUILTIN_QSPR_TECH_USERS))
			{
				assignedAccessLevel = AccessLevel.Technician;
			}
			else if (userPrincipal.IsInRole(SystemInformation.ComputerName + BUILTIN_QTM_TECH_USERS))
			{
				assignedAccessLevel = AccessLevel.Technician;
			}
			else
			{
				// Reached only when none of the ten group checks matched.
				assignedAccessLevel = AccessLevel.Operator;
			}

			// The same compare-then-raise step as SetAccessLevel(AccessLevel), so an unchanged
			// level raises no event.
			if (userAccessLevel != assignedAccessLevel)
			{
				userAccessLevel = assignedAccessLevel;
				OnUserAccessLevelChanged();
			}
		}
		#endregion

		#region OnUserAccessLevelChanged
		/// <summary>
		/// The static event field is checked for subscribers before the call. An exception from a
		/// handler is swallowed, and any handlers after it in the invocation list do not run.
		/// </summary>
		private static void OnUserAccessLevelChanged()
		{
			try
			{
				if (UserAccessLevelChanged != null)
				{
					UserAccessLevelChanged("QSecurity", new UserAccessLevelChangedEventArgs(userAccessLevel));
				}
			}
			catch
			{
			}
		}
		#endregion

		//Custom function to process a list of qGroups
		#region ValidateUserInGroup
		public static bool ValidateUserInGroup(QGroupsCollection groups)
		{
			//Default for impersonation failure or higher level access
			System.Security.Principal.WindowsPrincipal userPrincipal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());

			// With an empty collection the current level is kept, so the result only reports
			// whether the user is already an Engineer.
			AccessLevel assignedAccessLevel = userAccessLevel;
	
			//Get the list of groups from the control, then determine if within group, else use the default security mechanism.
			if (groups.Count > 0)
			{

				string fullName =  userPrincipal.Identity.Name;
			
				string[] tmpAry;
				tmpAry = fullName.Split('\\');
			
				string lclGroups = tmpAry[0];

				assignedAccessLevel = AccessLevel.Operator;
				//qGroup check
				foreach(object group in groups)
				{
					// Each item is concatenated through its string form into a "DOMAIN\group" role
					// name.
					if (userPrincipal.IsInRole("NA" + @"\" + group))
					{
						assignedAccessLevel = AccessLevel.Engineer;
					}
					if (userPrincipal.IsInRole(lclGroups + @"\" + group))
					{
						assignedAccessLevel = AccessLevel.Engineer;
					}
				}
			}

			if (userAccessLevel != assignedAccessLevel)
			{
				userAccessLevel = assignedAccessLevel;
				OnUserAccessLevelChanged();
			}
			
			return (assignedAccessLevel == AccessLevel.Engineer);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Read-only views of the shared state. The access level changes only through the methods
		/// above.
		/// </summary>
		public static AccessLevel UserAccessLevel
		{
			get {return userAccessLevel;}
		}
		public static bool IsPasswordMode
		{
			get {return (securityConfig.SecurityMode == SecurityMode.Password);}
		}
		public static bool Impersonating
		{
			get {return impersonating;}
		}
		// The configuration knows only the Windows-group and password modes, so security is never off.
		public static bool IsSecurityDisabled
		{
			get {return false;}
		}
		public static bool IsOperator
		{
			// Operator is the lowest defined value, so this is true for every level in
			// AccessLevel.
			get {return (userAccessLevel >= AccessLevel.Operator);}
		}
		public static bool IsEngineer
		{
			get {return (userAccessLevel >= AccessLevel.Engineer);}
		}
		public static bool IsTechnician
		{
			get {return (userAccessLevel >= AccessLevel.Technician);}
		}
		public static List<string> TestQGroups { get; set; }
		#endregion

		#region AllGroups
		/// <summary>
		/// Looks up the current user's account in the directory's global catalog and lists the
		/// names of that account's groups. Any failure is logged to debug output and returns
		/// whatever was collected, which may be an empty list.
		/// </summary>
		private static List<string> AllGroups()
		{

			List<string>	groupNames		= new List<string>();	//Final list of groups that the user is a member of.
			try
			{
				//Get the logged in user name
				string		loggedInUser;
				WindowsIdentity securityIdentity = WindowsIdentity.GetCurrent();
				loggedInUser = securityIdentity.Name.ToString();	
				loggedInUser = loggedInUser.ToLower();				//Convert UserName to lower case, so it could compare to output string

				int trimstart = loggedInUser.IndexOf(@"\") + 1;  //identify location of the first "\" character.
				loggedInUser = loggedInUser.Substring(trimstart); //Splice from after the first '\' character to the end of the string.

				// Escaping keeps characters such as * or parentheses in an account name from
				// changing the meaning of the filter.
				string adFilter = string.Format("(&(ObjectClass={0})(sAMAccountName={1}))", "person", EscapeLdapFilterValue(loggedInUser));
				string servername = "gc.directory.example:3268";

				string[] propertyList = new string[] { "fullname" };
				ArrayList userGroups = new ArrayList();

				System.DirectoryServices.DirectoryEntry root = new System.DirectoryServices.DirectoryEntry("LDAP://" + servername, null, null, System.DirectoryServices.AuthenticationTypes.Secure);
				System.DirectoryServices.DirectorySearcher searcher = new System.DirectoryServices.DirectorySearcher(root);
				searcher.SearchScope = System.DirectoryServices.SearchScope.Subtree;
				searcher.ReferralChasing = System.DirectoryServices.ReferralChasingOption.All;
				searcher.PropertiesToLoad.AddRange(propertyList);
				searcher.Filter = adFilter;

				System.DirectoryServices.SearchResult result = searcher.FindOne();
				DirectoryEntry resultDirEntry = result.GetDirectoryEntry();

				if (result != null)
				{
					System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(result.Path);
					// Calls the directory object's Groups method, which returns an enumerable of
					// the account's group objects.
					object groups = entry.Invoke("Groups");

					foreach (object group in (System.Collections.IEnumerable)groups)
					{
						System.DirectoryServices.DirectoryEntry gpEntry = new System.DirectoryServices.DirectoryEntry(group);
						userGroups.Add(gpEntry.Name);
						// Group entry names have the form "CN=QTM Engineers", so removing the
						// prefix leaves "QTM Engineers".
						groupNames.Add(gpEntry.Name.Replace(@"CN=", ""));
					}
				}
			}
			catch (Exception myException)
			{
				System.Diagnostics.Debug.Write(@"Exception in qSecurity, GetAllGroups" + myException.StackTrace);
			}

			return groupNames;
		}

		// Escapes the characters that have a meaning inside an LDAP search filter
		private static string EscapeLdapFilterValue(string value)
		{
			// Backslash is escaped first so the backslashes added by the later replacements are
			// not escaped again. For example, "a*b" becomes "a\2ab".
			return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
		}

		/// <summary>
		/// Wraps the list in a BindingList so it can be bound directly to list controls.
		/// </summary>
		public static BindingList<string> GetAllGroups()
		{
			return new BindingList<string>(AllGroups());
		}
		#endregion
		//Implement the list of security groups in the Application level
		public static bool LockedQGroup { get; set; }
	}
	#region SecurityConfigurationBinder
	// Restricts deserialization of the security configuration to its own types
	internal sealed class SecurityConfigurationBinder : SerializationBinder
	{
		/// <summary>
		/// Only the configuration class and its mode enum may be deserialized, and the assembly
		/// name is ignored. Any other type throws, which LoadSecurityConfig catches and handles by
		/// falling back to a default configuration.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(SecurityConfiguration).FullName)
			{
				return typeof(SecurityConfiguration);
			}
			if (typeName == typeof(SecurityMode).FullName)
			{
				return typeof(SecurityMode);
			}
			throw new SerializationException("Unexpected type in security configuration: " + typeName);
		}
	}
	#endregion
	#region SecurityMode
	/// <summary>
	/// The numeric values are stored in the configuration file, so changing them would change how
	/// files already on disk are read.
	/// </summary>
	internal enum SecurityMode
	{
		WindowsUserGroup = 0,
		Password		= 1
	}
	#endregion
	#region UserAccessLevelChangedEventHandler
	/// <summary>
	/// Signature of UserAccessLevelChanged handlers. QSecurity passes the string "QSecurity" as the
	/// sender.
	/// </summary>
	public delegate void UserAccessLevelChangedEventHandler(object sender, UserAccessLevelChangedEventArgs e);
	#endregion
	#region UserAccessLevelChangedEventArgs
	/// <summary>
	/// Carries a snapshot of the level at the moment the event was raised. The snapshot cannot be
	/// changed afterwards.
	/// </summary>
	public class UserAccessLevelChangedEventArgs : EventArgs
	{
		private AccessLevel userAccessLevel;
		public UserAccessLevelChangedEventArgs(AccessLevel userAccessLevel)
		{
			this.userAccessLevel = userAccessLevel;
		}
		public AccessLevel UserAccessLevel
		{
			get { return userAccessLevel; }
		}
	}
	#endregion
	#region QGroupsCollection
	// The security groups (QGroups) whose members may edit a tree.
	[Serializable]
	public class QGroupsCollection : List<string>
	{
	}
	#endregion
	#region LogonTypes
	/// <summary>
	/// These values are passed unchanged to LogonUser, so they must match the Win32 LOGON32_LOGON_*
	/// numbers.
	/// </summary>
	public enum LogonTypes : uint
	{
		Interactive			= 2,
		Network				= 3,
		Batch				= 4,
		Service				= 5,
		NetworkCleartext	= 8,
		NewCredentials		= 9
	}
	#endregion

	#region LogonProviders
	/// <summary>
	/// Passed unchanged to LogonUser as the logon provider, so they must match the Win32
	/// LOGON32_PROVIDER_* numbers.
	/// </summary>
	public enum LogonProviders : uint
	{
		Default		= 0,
		WinNT35		= 1,
		WinNT40		= 2,
		WinNT50		= 3
	}
	#endregion
}
