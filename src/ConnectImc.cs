/*
 * Opens sessions to CIMC controllers in parallel and publishes each accepted handle. Targets come
 * from an explicit name list, from an IPv4 range expanded into host addresses, or from an XML file
 * of saved entries whose passwords are decrypted with a key. ProcessRecord builds one UcsRTask per
 * target, queues it on the thread pool, and in a finally block waits for the number of tasks it
 * queued. Each task runs handleLogin, which logs in, rejects old versions, appends the handle to
 * the session's default-handle variable unless NotDefault is set, and writes the handle to output.
 * CheckMultipleDefaultUcs runs before each task is queued and, depending on configuration, limits
 * the session to one default.
 */
using System;
using System.Management.Automation;
using System.Threading; // Only needed to setup for threads

using Calranex.Imc.Cmdlets;
using System.Xml;
using System.Security;
using System.IO;
using System.Net;

namespace Calranex.Imc.Cmdlets
{
   // Declare the class as a Cmdlet and specify the
   // appropriate verb and noun for the Cmdlet name.
   [Cmdlet(VerbsCommunications.Connect, NounsUcsm.Imc, DefaultParameterSetName = ConnectImc.PARAM_SET_NEW)]
   [OutputType(typeof(ImcHandle))]
   public class ConnectImc : UcsRBaseCmdlet
   {
      /// <summary>
      /// Repeat the verb and noun given in the Cmdlet attribute.
      /// </summary>
      const string VERB = VerbsCommunications.Connect;
      const string NOUN = NounsUcsm.Imc;

      #region Parameters' Metadata

      /// <summary>
      /// Parameter set names. ProcessRecord switches on ParameterSetName against these values, and
      /// the Path and LiteralPath sets share one XML-parsing branch.
      /// </summary>
      public const string PARAM_SET_IP_RANGE = "IpRange";
      public const string PARAM_SET_LITERAL_PATH = "LiteralPath";
      public const string PARAM_SET_NEW = "New";
      public const string PARAM_SET_PATH = "Path";

      /// <summary>
      /// Parameter names as they appear in BoundParameters. handleLogin checks PARAM_PROXY and
      /// ProcessRecord checks PARAM_PORT to tell an omitted value from a supplied one.
      /// </summary>
      public const string PARAM_FROM_IP = "FromIp";
      public const string PARAM_TO_IP = "ToIp";
      public const string PARAM_NAME = "Name";
      public const string PARAM_CREDENTIAL = "Credential";
      public const string PARAM_PORT = "Port";
      public const string PARAM_NO_SSL = "NoSsl";
      public const string PARAM_LITERAL_PATH = "LiteralPath";
      public const string PARAM_PATH = "Path";
      public const string PARAM_KEY = "Key";
      public const string PARAM_NOT_DEFAULT = "NotDefault";
      public const string PARAM_PROXY = "Proxy";

      #endregion

      #region Parameters

      /// <summary>
      /// Read only in the IpRange set, where it is compared numerically with ToIp and then joined
      /// with it into a "from-to" range string.
      /// </summary>
      string fromIp;
      /// <summary>
      ///
      /// IP range to look for ucs started at this address. Mutual exclusive with Name
      /// </summary>
      [Parameter(Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_IP_RANGE)]
      public string FromIp
      {
         get { return fromIp; }
         set
         {
            fromIp = value;
         }
      }

      string toIp;
      /// <summary>
      /// Work with IpRange. ip address at the end of the range
      /// Mutual exclusive with Name
      /// </summary>
      [Parameter(Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_IP_RANGE)]
      public string ToIp
      {
         get { return toIp; }
         set
         {
            toIp = value;
         }
      }

      /// <summary>
      /// Holds the targets for the New set. For the IpRange set, ProcessRecord overwrites it with
      /// the expanded host addresses, so the login loop reads every target from this array.
      /// </summary>
      string[] name;
      /// <summary>
      /// Ip address or DNS name of ucs to connect to
      /// </summary>
      [Parameter(Position = 1, Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_NEW)]
      public string[] Name
      {
         get { return name; }
         set { name = value; }
      }

      /// <summary>
      /// ProcessRecord may replace this with a rebuilt credential. Every task queued in one call
      /// then shares that one instance.
      /// </summary>
      private PSCredential credential;
      /// <summary>
      /// User name and password used to log in.
      /// A leading "\" in the user name is dropped.
      /// </summary>
      [Parameter(Position = 2, Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_NEW)]
      [Parameter(Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_IP_RANGE)]
      public PSCredential Credential
      {
         get { return credential; }
         set { credential = value; }
      }

      /// <summary>
      /// Holds 0 when not supplied. ProcessRecord passes null instead of this value unless the
      /// parameter was bound, so an unbound 0 is never sent.
      /// </summary>
      private UInt16 port;
      /// <summary>
      /// Port on which the remote server is responding.
      /// </summary>
      [Parameter(ParameterSetName = ConnectImc.PARAM_SET_NEW)]
      [Parameter(ParameterSetName = ConnectImc.PARAM_SET_IP_RANGE)]
      public UInt16 Port
      {
         get { return port; }
         set { port = value; }
      }

      private SwitchParameter noSsl;
      /// <summary>
      /// Connect without SSL
      /// </summary>
      [Parameter(ParameterSetName = ConnectImc.PARAM_SET_NEW)]
      [Parameter(ParameterSetName = ConnectImc.PARAM_SET_IP_RANGE)]
      public SwitchParameter NoSsl
      {
         get { return noSsl; }
         set { noSsl = value; }
      }

      /// <summary>
      /// The setter combines the value with the current PowerShell location at bind time. A
      /// relative value resolves against that location, while an absolute one replaces it under
      /// Path.Combine rules.
      /// </summary>
      private string literalPath;
      /// <summary>
      /// The Literal FileSystem Path
      /// </summary>
      [Parameter(Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_LITERAL_PATH)]
      public string LiteralPath
      {
         get { return literalPath; }
         set { literalPath = System.IO.Path.Combine(this.SessionState.Path.CurrentLocation.Path, value); }
      }

      private string path;
      /// <summary>
      /// Site map
      /// </summary>
      [Parameter(Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_PATH)]
      public string Path
      {
         get { return path; }
         set
         {
            // Resolved through CmdletUtils.ResolvePath when bound, and the XML reader later opens
            // the resolved value.
            path = CmdletUtils.ResolvePath(this, value);
         }
      }

      /// <summary>
      /// Passed to ImcHandle.Decrypt with every saved entry. It is mandatory in both file-based
      /// sets.
      /// </summary>
      private SecureString key;
      /// <summary>
      /// For site map scenario, gets the key used to encyrpted the password
      /// </summary>
      [Parameter(Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_PATH)]
      [Parameter(Mandatory = true, ParameterSetName = ConnectImc.PARAM_SET_LITERAL_PATH)]
      public SecureString Key
      {
         get { return key; }
         set { key = value; }
      }

      /// <summary>
      /// When set, handleLogin leaves the default-handle variable untouched, and
      /// CheckMultipleDefaultUcs allows every login.
      /// </summary>
      private SwitchParameter notDefault;
      /// <summary>
      /// Change to not default
      /// If no MultipleDefaultImc, connection will be made as the current default Ucs.
      /// If MultipleDefaultImc is allowed, default Ucs will be set, with the old default appended
      /// </summary>
      [Parameter]
      public SwitchParameter NotDefault
      {
         get { return notDefault; }
         set
         {
            notDefault = value;
         }
      }

      private WebProxy proxy;
      /// <summary>
      /// defines the proxy object that shall be used
      /// </summary>
      [Parameter]
      public WebProxy Proxy
      {
         get
         {
            return proxy;
         }
         set
         {
            proxy = value;
         }
      }

      #endregion

      /// <summary>
      /// Runs on a thread-pool thread inside a task. It returns false when login fails or the
      /// version is too old, and the caller then reports a connection failure, so an old version
      /// produces both a warning and that error. On success the handle is written out through the
      /// task.
      /// </summary>
      private bool handleLogin(UcsRTask task, string name, string userName, SecureString password, bool noSsl, UInt16? port)
      {
         ImcHandle imc;
         // A proxy reaches ImcHandle only when the parameter was bound. Otherwise the
         // parameterless constructor is used.
         if(MyInvocation.BoundParameters.ContainsKey(PARAM_PROXY) == true)
         {
            imc = new ImcHandle(proxy);
         }
         else {
            imc = new ImcHandle();
         }

         if (imc.Login(name, userName, password, noSsl, port, dumpXml) == false)
         {
            return(false);
         }

         // A session below the minimum version is logged out before returning, so no session stays
         // open without being published.
         if (imc.Version < _VersionMeta.Version151f)
         {
            imc.Logout(dumpXml);
            WriteUcsWarning(task, string.Format("CIMC version below {0} is not supported.", _VersionMeta.Version151f));
            return false;
         }

         // Several tasks of this cmdlet can reach this point at once. Locking on the cmdlet
         // instance serializes their read, append and write of the variable, so concurrent logins
         // do not overwrite each other's handles.
         if (notDefault == false)
         {
            // Lock and release SessionState so command can be issued at other threads
            lock (this)
            {
                var pSVariable = SessionState.PSVariable.Get(Calranex.Imc.Properties.Resources.DefaultImc);

                ImcHandle[] handles = null;
                // The default ImcHandle can be a single handle or an array, due to the strong typing with PSVariable in its PowerShell API signature
                if (pSVariable != null)
                {
                    if (pSVariable.Value is ImcHandle[])
                    {
                        handles = (pSVariable.Value as ImcHandle[]);
                    }
                    else if (pSVariable.Value is ImcHandle)
                    {
                        handles = new ImcHandle[] { (pSVariable.Value as ImcHandle) };
                    }
                }

                // Example: with two handles stored, the array grows to three and the new handle
                // goes into index 2. With none stored, a one-element array is created. Either way
                // the variable ends up holding an array.
                if (handles == null)
                {
                    // ImcHandle will be a new array containing just this new handle
                    handles = new ImcHandle[1];
                }
                else
                {
                    // Existing handles and this new one will be in the variable as an array
                    Array.Resize<ImcHandle>(ref handles, handles.Length + 1);
                }
                handles[handles.Length - 1] = imc;
                SessionState.PSVariable.Set(Calranex.Imc.Properties.Resources.DefaultImc, handles);
            }

         }

         // The handle is emitted whether or not it became a default.
         WriteUcsObject(task, imc, true);
         return(true);
      }

      /// <summary>
      /// Decides, before a task is queued, whether another default connection is permitted.
      /// pendingCount is the number of tasks already queued in this call, whose handles may not be
      /// in the variable yet. It returns true at once when NotDefault is set or the configuration
      /// allows several defaults.
      /// </summary>
      private bool CheckMultipleDefaultUcs(uint pendingCount, string name)
      {
         if ((notDefault == true) || (PowerToolConfiguration.supportMultipleDefaultImc == true))
         {
            return true;
         }

        // Lock and release SessionState so command can be issued at other threads
        lock (this)
        {
            // Default Ucs
            PSVariable pSVariable = SessionState.PSVariable.Get(Calranex.Imc.Properties.Resources.DefaultImc);

            uint defaultImcCount = 0;
            // The default ImcHandle can be a single handle or an array, due to the strong typing with PSVariable in its PowerShell API signature
            if (pSVariable != null)
            {
                if (pSVariable.Value is ImcHandle[])
                {
                    defaultImcCount += (uint)(pSVariable.Value as ImcHandle[]).Length;
                }
                else if (pSVariable.Value is ImcHandle)
                {
                    defaultImcCount += 1;
                }
            }

            // Example: with no stored default and nothing queued, the sum is 0 and login proceeds.
            // For the second name pendingCount is 1, so that name and every later one are refused
            // with an error while the first still connects.
            if ((defaultImcCount + pendingCount) >= 1)
            {
                WriteUcsErrorString(null, null, string.Format("MultipleDefaultImc not allowed by configuration. Disallowing login to {0}. Use Set-ImcPowerToolConfiguration to override.", name));
                return false;
            }
        }

         return true;
      }

      private static bool IsGreater(string ToCompare, string CompareAgainst)
      {
         return IPAddressToLongBackwards(ToCompare) > IPAddressToLongBackwards(CompareAgainst);
      }

      private static uint IPAddressToLongBackwards(string IPAddress)
      {
         System.Net.IPAddress oIP = System.Net.IPAddress.Parse(IPAddress);
         byte[] byteIP = oIP.GetAddressBytes();
         uint ipInUint = (uint)byteIP[0] << 24;
         ipInUint += (uint)byteIP[1] << 16;
         ipInUint += (uint)byteIP[2] << 8;
         ipInUint += (uint)byteIP[3];
         return ipInUint;
      }

      // Overrides the ProcessRecord method to process
      // the supplied user input.
      protected override void ProcessRecord()
      {
         string userName;
         // count numbers the tasks. asyncPending counts the tasks actually queued and tells
         // WaitTasks how many to wait for.
         int count = 0;
         uint asyncPending = 0;

         ServerCertificateHandling.InvalidCertificateAction = ServerCertificateHandling.InvalidCertificateAction;

         // This first switch only prepares targets: the IpRange set turns FromIp and ToIp into the
         // name array used by the login loop below.
         switch (ParameterSetName)
         {
            case ConnectImc.PARAM_SET_IP_RANGE:
               // A reversed range is reported and the record ends before any task is created.
               if (IsGreater(this.FromIp, this.ToIp))
               {
                  WriteUcsError((UcsRTask)null, (ImcHandle)null, string.Format("{0}: FromIp can not be greater than ToIp.", Cmdlet));
                  return;
               }

               IpAddressRange addrRange = new IpAddressRange(string.Format("{0}-{1}", FromIp, ToIp));

               // Convert it to a string array
               int j = 0;
               // Size the array from Hosts.Count and copy each address in enumeration order.
               name = new string[addrRange.Hosts.Count];
               foreach (string ip in addrRange.Hosts)
               {
                  name[j++] = ip;
               }
               break;
         }

         switch (ParameterSetName)
         {
            case ConnectImc.PARAM_SET_NEW:
            case ConnectImc.PARAM_SET_IP_RANGE:
               // When the user name begins with a backslash, Replace drops every backslash in it,
               // not only the first, and the password is carried over unchanged.
               if (credential.UserName.StartsWith("\\"))
               {
                  credential = new PSCredential(credential.UserName.Replace("\\", string.Empty), credential.Password);
               }

               // The finally waits for the tasks queued so far even when queueing stops on an
               // exception, so the cmdlet does not return while queued logins are still running.
               try
               {
                  try
                  {
                     // Each iteration copies the index into its own local, so each delegate keeps
                     // its own target even though it runs later on another thread.
                     for (uint y = 0; y < name.LongLength; y++)
                     {
                        // Copy the per-iteration index for the closure
                        uint i = y;

                        // A refused name is skipped and does not increase asyncPending.
                        if (CheckMultipleDefaultUcs(asyncPending, name[i]) == false)
                        {
                           continue;
                        }

                        UcsRTask task = new UcsRTask(
                           count++,
                           Cmdlet,
                           CommRecords,
                           delegate (UcsRTask _task)
                           {
                              try
                              {
                          // The port is passed only when it was bound; otherwise null is passed to
                          // handleLogin and on to ImcHandle.Login.
                          if (handleLogin(_task, name[i], credential.UserName, credential.Password, noSsl, IsBound(PARAM_PORT) ? (UInt16?)port : null) == false)
                                 {
                                    WriteUcsError(_task, (ImcHandle)null, string.Format("{0}: Connection to {1} Failed.", Cmdlet, name[i]));
                                 }
                              }
                              catch (ImcLoginException e)
                              {
                                 // Login exceptions are reported per target with their code and
                                 // description, so one failing host does not stop the others.
                                 WriteUcsError(_task, (ImcHandle)null, string.Format("{0}: {1} {2}:{3}.", Cmdlet, name[i], e.ErrorCode, e.ErrorDescription));
                              }
                           }
                           ,
                           true
                           );
                        // asyncPending is raised after each queueing, so it matches the number of
                        // jobs WaitTasks must collect.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object param0) { task.ProcessJob(); }));
                        asyncPending++;
                     }
                  }
                  catch (Exception e)
                  {
                     // Any exception while building or queueing tasks ends the loop. Tasks already
                     // queued are still awaited in the finally.
                     WriteUcsError((UcsRTask)null, (ImcHandle)null, e.Message);
                  }
               }
               finally { WaitTasks(asyncPending); }
               break;

            case ConnectImc.PARAM_SET_LITERAL_PATH:
            case ConnectImc.PARAM_SET_PATH:
               XmlTextReader reader;
               string lName;
               SecureString decPassword = null;
               bool startParse = false;
               // The file-based branch resets its counters and walks the file with a forward-only
               // reader.
               asyncPending = 0;
               count = 0;

               try
               {
                  try
                  {
                     startParse = false;
                     // Picks literalPath or path according to the parameter set. Both were
                     // resolved when the parameters were bound.
                     reader = new XmlTextReader(ParameterSetName == ConnectImc.PARAM_SET_LITERAL_PATH ? this.literalPath : this.path);
                     // With DTD processing prohibited, a file containing a DTD makes Read throw an
                     // XmlException, which the catch below reports.
                     reader.DtdProcessing = DtdProcessing.Prohibit;

                     // startParse means Skip has already moved the reader to the next node, so
                     // that node must be examined without calling Read again.
                     while ((startParse == true) || (reader.Read()))
                     {
                        startParse = false;

                        if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                        {
                           // Any non-empty element other than ImcHandles is skipped along with its
                           // whole subtree.
                           if (!reader.Name.Equals("ImcHandles"))
                           {
                              reader.Skip();

                              startParse = true;

                              continue;
                           }

                           // Read the attributes
                           while (reader.MoveToNextAttribute())
                           {
                           }

                           // Walks the children of ImcHandles. Each one must be an empty ucsR
                           // element whose attributes describe one controller.
                           while ((startParse == true) || (reader.Read()))
                           {
                              startParse = false;

                              if (reader.NodeType == XmlNodeType.Element)
                              {
                                 // The first child that is not an empty ucsR element is skipped,
                                 // and it ends the scan of entries for this ImcHandles element.
                                 if (!reader.Name.Equals("ucsR") || !reader.IsEmptyElement)
                                 {
                                    reader.Skip();

                                    startParse = true;

                                    break;
                                 }

                                 // These values are reset for each entry, so values from a
                                 // previous ucsR element never carry over.
                                 lName = null;
                                 userName = null;
                                 decPassword = null;
                                 bool noSsl = false;
                                 UInt16? port = null;
                                 while (reader.MoveToNextAttribute())
                                 {
                                    switch (reader.Name)
                                    {
                                       case "name":
                                          lName = reader.Value;
                                          break;
                                       case "username":
                                          userName = reader.Value;
                                          break;
                                       case "password":
                                          // The attribute text is copied into a read-only
                                          // SecureString. It is still encrypted at this point and
                                          // is decrypted below.
                                          decPassword = new SecureString();
                                          char[] chars = reader.Value.ToCharArray();
                                          for (int i = 0; i < chars.Length; i++)
                                          {
                                             decPassword.AppendChar(chars[i]);
                                          }
                                          decPassword.MakeReadOnly();
                                          break;
                                       case "nossl":
                                          // "true" in any case turns SSL off; the export writes "True".
                                          noSsl = reader.Value.Equals("true", StringComparison.OrdinalIgnoreCase);
                                          break;
                                       case "port":
                                          UInt16 uResult;
                                          // A port that does not parse or is out of range is
                                          // ignored, and the entry keeps a null port.
                                          if (UInt16.TryParse(reader.Value, out uResult))
                                          {
                                             port = uResult;
                                          }
                                          break;
                                    }
                                 }

                                 // An entry missing its name, username or password only produces a
                                 // warning and is skipped.
                                 if ((lName == null)  || (userName == null) || (decPassword == null))
                                 {
                                    WriteWarning("Insufficient information for login ...");

                                    continue;
                                 }

                                 // Decrypt gets the effective port: the parsed port attribute if
                                 // there is one, else 80 without SSL or 443 with it. For example,
                                 // nossl="True" with no port gives 80. handleLogin still receives
                                 // the possibly null port. A null result from Decrypt skips the
                                 // entry with an error.
                                 if ((decPassword = ImcHandle.Decrypt(lName, userName, noSsl, port.HasValue ? port.Value : (UInt16)(noSsl ? 80 : 443), decPassword, key)) == null)
                                 {
                                    WriteUcsError((UcsRTask)null, (ImcHandle)null, string.Format("Error decoding password for {0}. Skipping ...", lName));

                                    continue;
                                 }

                                 // The limit is checked after decryption, so only entries that can
                                 // attempt a login count toward it.
                                 if (CheckMultipleDefaultUcs(asyncPending, lName) == false)
                                 {
                                    continue;
                                 }

                                 // Copy the per-iteration values for the closure
                                 string clName = lName;
                                 string clUserName = userName;
                                 SecureString clDecPassword = decPassword;
                                 bool clNoSsl = noSsl;
                                 UInt16? clPort = port;

                                 UcsRTask task = new UcsRTask(
                                    count++,
                                    Cmdlet,
                                    CommRecords,
                                    delegate (UcsRTask _task)
                                    {
                                       try
                                       {
                                          if (handleLogin(_task, clName, clUserName, clDecPassword, clNoSsl, clPort) == false)
                                          {
                                             WriteUcsError(_task, (ImcHandle)null, string.Format("{0}: Connection to {1} Failed.", Cmdlet, clName));
                                          }
                                       }
                                       catch (ImcLoginException e)
                                       {
                                          WriteUcsError(_task, (ImcHandle)null, string.Format("{0}: {1} {2}:{3}.", Cmdlet, clName, e.ErrorCode, e.ErrorDescription));
                                       }
                                    }
                                    ,
                                    true
                                    );
                                 ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object param0) { task.ProcessJob(); }));
                                 asyncPending++;
                              }
                           }

                           // We may be done with reading any sub-elements of this one.
                           startParse = false;

                           // Read to end, may have skipped sub-elements
                           while ((startParse == true) || (reader.Read()))
                           {
                              // The first end tag met here closes the ImcHandles element and
                              // returns control to the outer loop.
                              if (reader.NodeType == XmlNodeType.EndElement)
                              {
                                 break;
                              }
                              else if (reader.NodeType == XmlNodeType.Element)
                              {
                                 reader.Skip();

                                 startParse = true;
                              }
                           }

                           startParse = false;
                        }
                     }

                     reader.Close();
                  }
                  catch (Exception e)
                  {
                     // File, parse and decryption errors end the reading. Entries already queued
                     // are still awaited in the finally.
                     WriteUcsError((UcsRTask)null, (ImcHandle)null, e.Message);
                  }

               }
               finally { WaitTasks(asyncPending); }

               break;

            // Any other set name does nothing.
            default:
               break;
         }
      }
   }
}
