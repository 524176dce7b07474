/*
 * Turns managed objects piped into a PowerShell cmdlet into a script of Imc cmdlet lines that
 * would recreate their configuration. ProcessRecord serializes each object to XML and hands it to
 * a CmdletConverter kept per connection handle, which nests each element under its parent by dn;
 * EndProcessing then runs ProcessXml on each converter and writes what it collected. ProcessXml
 * gives every node a Cmdlet and a CmdletLevel attribute, prunes childless Get-only nodes, reorders
 * boot devices and SNMP traps, and marks transaction boundaries. It then emits "$variable =
 * cmdlet" lines level by level, so a child's line can pipe from its parent's variable. The
 * converter's XmlDocument, dn map, last-parent marker and variable counter are shared across these
 * steps and are used by one ProcessXml call.
 */
using System;
using System.Management.Automation;
using Calranex.Imc;
using System.Collections.Generic;
using System.Security;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Exposed as ConvertTo-ImcCmdlet. The generated script is written only in EndProcessing, after
    /// every piped object has been collected; ProcessRecord writes nothing but errors.
    /// </summary>
    [Cmdlet(VerbsData.ConvertTo, "ImcCmdlet")]
    public class ConvertToImcCmdlet : PSCmdlet
    {
        /// <summary>
        /// Builds the script for the objects of one handle. It is used by calling AddNode once per
        /// object and then ProcessXml once, after which ConsoleMessageList holds every line to
        /// print.
        /// </summary>
        class CmdletConverter
        {
            /// <summary>
            /// The placeholder is filled with a newline, so this first warning is followed by a
            /// blank line in the output.
            /// </summary>
            private const string INFO_MESSAGE = "#INFO: Review the generated cmdlets before deployment.{0}";
            /// <summary>
            /// Supplies the N in "$mo_N" variable names. It is incremented on every GetCmdletMo
            /// call for a noun outside nounList, so numbers are unique within one converter.
            /// </summary>
            int cmdletCounter = 0;
            /// <summary>
            /// Created by the first AddNode call with an outConfig root element. While it is still
            /// null, ProcessXml returns at once.
            /// </summary>
            XmlDocument xDocCmdlets = null;
            /// <summary>
            /// Maps each added dn to its element name. AddNode uses the name together with the
            /// parent dn to find the parent element by XPath, and it skips a dn that is already
            /// mapped under a known parent.
            /// </summary>
            Dictionary<string, string> mapDnNode = null;
            /// <summary>
            /// The parent of the last node emitted by ExecuteAddConsoleMessages. When the next node
            /// has a different parent, a blank separator line is written; while it is still null,
            /// no leading blank line is written.
            /// </summary>
            XmlNode parentNode = null;
            /// <summary>
            /// Class ids treated as if their cmdlet metadata had an Add verb. They get
            /// Add-&lt;Noun&gt; lines and take the default create path, instead of falling back to
            /// Add-ImcManagedObject.
            /// </summary>
            static List<String> customAdd = new List<String>()
                     {
                        "AaaUser",
                        "CommSnmpUser",
                        "CommSnmpTrap",
                        "AaaLdapRoleGroup",
                        "CommSyslogClient",
                    };
            /// <summary>
            /// Nouns that get a readable variable instead of "$mo_N". GetCmdletMo drops the first
            /// three characters and lowercases the next one, e.g. "ImcBiosSettings" becomes
            /// "$biosSettings ".
            /// </summary>
            static List<string> nounList = new List<string>
                {
                    "ImcTopSystem",
                    "ImcBiosSettings",
                    "ImcRackUnit",
                    "ImcBiosUnit",
                    "ImcAdaptorUnit",
                    "ImcBootDefinition",
                    "ImcMgmtController"
                };

            /// <summary>
            /// Element names whose children are wrapped in Start/Complete transaction lines.
            /// AddTransactionAttribute does this only when such an element has more than one child.
            /// </summary>
            static List<string> transactionSupportingClasses = new List<string>()
            {
                "lsbootDef",
                "biosSettings",
                "aaaLdap",
                "lsbootDevPrecision"
            };
            /// <summary>
            /// Filled with the comma-joined contents of nounsNotSupportingAddSet and emitted once,
            /// near the end of ProcessXml.
            /// </summary>
            private const string ADD_SET_WARNING_MSG = "#INFO: Add/Set cmdlet does not exist for {0}.\n#Post your query or feedback in Calranex UCS Integrations Communities (https://communities.example/integrations) or contact Calranex TAC.";
            protected List<String> nounsNotSupportingRemove = new List<string>();
            /// <summary>
            /// Collects element names or nouns that fell back to a generic ManagedObject cmdlet or
            /// needed -XtraProperty. GetConfigCmdlet removes an entry again when its property map
            /// turns out empty.
            /// </summary>
            protected List<String> nounsNotSupportingAddSet = new List<string>();
            /// <summary>
            /// Element names whose Set cmdlet keeps the AdminAction property even when its value
            /// fails metadata validation.
            /// </summary>
            protected List<string> storageNoun = new List<string> { "storageController", "storageLocalDisk", "storageRaidBattery", "storageVirtualDrive", "powerBudget", "storageFlexFlashController", "storageFlexFlashVirtualDrive", "storageFlexFlashVirtualDriveImageMap", "storageFlexFlashOperationalProfile", "biosUnit" };
            /// <summary>
            /// The list of cmdlets extracted from xml.
            /// </summary>
            public List<ConsoleMessage> ConsoleMessageList { get; private set; }

            /// <summary>
            /// The review warning is added first, so it is printed before every other warning
            /// collected later.
            /// </summary>
            internal CmdletConverter()
            {
                mapDnNode = new Dictionary<string, string>();
                this.ConsoleMessageList = new List<ConsoleMessage>();
                this.ConsoleMessageList.Add(new ConsoleWarningMessage
                {
                    Message = string.Format(INFO_MESSAGE, Environment.NewLine)
                });
            }

            /// <summary>
            /// The order of steps matters. The verbose XML dump must run before RemoveNodeRecursive
            /// adds attributes and prunes nodes. Reordering and transaction marking must finish
            /// before ExecuteAddConsoleMessages reads the tree in document order. The
            /// unsupported-noun warning comes last because every earlier step can add to that list.
            /// </summary>
            internal void ProcessXml()
            {
                // Nothing was ever added. Only the constructor's warning remains, and
                // DumpXmlOnScreen will then print "No cmdlet generated.".
                if (xDocCmdlets == null)
                {
                    return;
                }

                string message = null;
                string consoleMessage;
                // Each top-level element is rendered as '#'-prefixed XML. The renderings are
                // joined by newlines into one verbose message, so the input can be seen next to
                // the generated script.
                foreach (XmlNode node in xDocCmdlets.DocumentElement.ChildNodes)
                {
                    consoleMessage = GetVerboseMessage(node);
                    message += null == message ? consoleMessage : Environment.NewLine + consoleMessage;
                }
                this.ConsoleMessageList.Add(new ConsoleVerboseMessage
                {
                    Message = message
                });

                // Re-read after the verbose pass. This is a live list, and RemoveNodeRecursive can
                // shrink it while the loop runs.
                XmlNodeList childNodes = xDocCmdlets.DocumentElement.ChildNodes;

                // When a child is removed, the next sibling moves into the current index, so the
                // counter steps back one to revisit it. Example: with children [A,B,C], removing A
                // sets count to -1, and the increment brings it back to 0, now pointing at B.
                for (int count = 0; count < childNodes.Count; count++)
                {
                    bool isRemoved = RemoveNodeRecursive(childNodes[count], 0);
                    if (isRemoved)
                    {
                        // As node removed, set counter value again.
                        count = count - 1;
                    }
                }
                // Boot devices are put into ascending "order" before the lines are emitted, so the
                // script adds them in boot order.
                ReorderBootDefinationChildNodes("lsbootDef");
                ReorderBootDefinationChildNodes("lsbootDevPrecision");
                ReorderSnmpChildNodes();
                AddTransactionAttribute();
                ExecuteAddConsoleMessages();
                // Builds a single comma-separated list, e.g. "biosX, fooY". It stays null when the
                // list is empty, and then no warning is added.
                string unsupportedNounsStr = null;
                foreach (string unsupportedNoun in nounsNotSupportingAddSet)
                {
                    unsupportedNounsStr += null == unsupportedNounsStr ? unsupportedNoun : ", " + unsupportedNoun;
                }

                if (null != unsupportedNounsStr)
                {
                    this.ConsoleMessageList.Add(new ConsoleWarningMessage
                    {
                        Message = string.Format(ConvertToImcCmdlet.CmdletConverter.ADD_SET_WARNING_MSG, unsupportedNounsStr)
                    });
                }

                // The tree and the dn map are cleared once the messages exist; ConsoleMessageList
                // keeps the result.
                xDocCmdlets.RemoveAll();
                mapDnNode.Clear();
            }

            /// <summary>
            /// Only the first element found for each class name is marked, and only when it has at
            /// least two children. Its first child gets transaction="Start" and its last child gets
            /// "End". AddAttribute never overwrites an attribute, so a value already present stays.
            /// </summary>
            private void AddTransactionAttribute()
            {
                foreach (string classId in transactionSupportingClasses)
                {
                    XmlNode node = xDocCmdlets.SelectSingleNode(string.Format("//{0}", classId));
                    if (node != null && node.ChildNodes.Count > 1)
                    {
                        AddAttribute(node.FirstChild, "transaction", "Start");
                        AddAttribute(node.LastChild, "transaction", "End");
                    }
                }
            }

            /// <summary>
            /// Moves commSnmpTrap elements to the end of the commSnmp children, so their lines are
            /// emitted after the other SNMP entries, in their original relative order.
            /// </summary>
            private void ReorderSnmpChildNodes()
            {
                XmlNode node = xDocCmdlets.SelectSingleNode("//commSnmp");
                if (node != null)
                {
                    XmlNodeList childNodes = node.SelectNodes("//commSnmpTrap");
                    for (int index = 0; index < childNodes.Count; index++)
                    {
                        node.RemoveChild(childNodes[index]);
                        node.AppendChild(childNodes[index]);
                    }
                }
            }

            /// <summary>
            /// Devices carrying a 1-based "order" attribute are moved, in ascending order, behind
            /// the devices without one. Example: with children [X(order 2), Y(no order), Z(order
            /// 1)], the array becomes [Z, X, null], and the result is [Y, Z, X].
            /// </summary>
            private void ReorderBootDefinationChildNodes(string bootNodeName)
            {
                XmlNode bootNode = xDocCmdlets.SelectSingleNode("//" + bootNodeName);
                if (bootNode != null && bootNode.HasChildNodes)
                {
                    XmlNodeList bootDevs = bootNode.ChildNodes;
                    // Sized to the child count because each "order" value is used as a 1-based
                    // slot. A value larger than the count is skipped, so that device keeps its
                    // place. When two devices share a value, the later one fills the slot and the
                    // earlier one is left where it was.
                    XmlNode[] reorderedDevs = new XmlNode[bootNode.ChildNodes.Count];
                    for (int index = 0; index < bootDevs.Count; index++)
                    {
                        XmlNode currentBootDev = bootDevs[index];
                        if (currentBootDev.Attributes != null && currentBootDev.Attributes["order"] != null)
                        {
                            int currentOrder = int.Parse(currentBootDev.Attributes["order"].Value);
                            if (currentOrder <= reorderedDevs.Length)
                            {
                                reorderedDevs[currentOrder - 1] = currentBootDev;
                            }
                        }
                    }

                    // All placed devices are detached first and then re-appended in slot order.
                    // Appending without detaching would not change a node's position relative to
                    // devices that are also moved.
                    foreach (XmlNode reorderedDev in reorderedDevs)
                    {
                        if (reorderedDev != null)
                        {
                            bootNode.RemoveChild(reorderedDev);
                        }
                    }

                    foreach (XmlNode reorderedDev in reorderedDevs)
                    {
                        if (reorderedDev != null)
                        {
                            bootNode.AppendChild(reorderedDev);
                        }
                    }
                }
            }

            /// <summary>
            /// Wraps GetConfigCmdlet and applies per-class rules. BIOS platform defaults produce
            /// nothing. Multi-entry classes queue a Clear cmdlet on their parent and drop
            /// placeholder entries. Any exception becomes a ConsoleErrorMessage, and null is
            /// returned so the node gets no Cmdlet attribute.
            /// </summary>
            protected string GenerateConfigCmdlets(XmlNode moNode)
            {
                string returnString = null, cmdlet;
                string[] arrCmdlet;
                string cmdletNoun;
                try
                {
                    cmdlet = GetConfigCmdlet(moNode);

                    returnString = null;
                    if (!string.IsNullOrEmpty(cmdlet))
                    {
                        // Any line that mentions ImcBiosPlatformDefaults is dropped, and the node
                        // is then treated as read-only when pruning.
                        if (cmdlet.Contains("ImcBiosPlatformDefaults"))
                        {
                            return null;
                        }

                        returnString = cmdlet;

                        // The first space-separated token is the cmdlet name only when no Get
                        // pipeline was prefixed. A line such as "Get-X | Add-Y" yields "Get-X" and
                        // takes the default branch.
                        arrCmdlet = cmdlet.Split(' ');
                        cmdletNoun = arrCmdlet[0];

                        switch (cmdletNoun.ToUpper())
                        {
                            // Queues "Clear-ImcSnmpUser -Id <id>" on the parent, e.g. id 2 gives
                            // "Clear-ImcSnmpUser -Id 2". An entry without -Name keeps only that
                            // clear, so the slot is reset and not re-added.
                            case "ADD-IMCSNMPUSER":
                                AddCustomClearCmdlet(moNode.ParentNode, cmdlet, cmdletNoun, "Id", moNode.Attributes["id"].Value);
                                if (!cmdlet.Contains(" -Name "))
                                {
                                    // We cannot clear SnmpUser with no parameter
                                    returnString = null;
                                }
                                break;
                            case "ADD-IMCSNMPTRAP":
                                AddCustomClearCmdlet(moNode.ParentNode, cmdlet, cmdletNoun, "Id", moNode.Attributes["id"].Value);
                                // For SNMP trap a default dummy trap values "0.0.0.0" are set when they are not defined by CIMC. Thus no need to regenerate them
                                if (cmdlet.Contains(" -Hostname \"0.0.0.0\" "))
                                {
                                    returnString = null;
                                }
                                break;
                            // Same rule as SNMP users: the slot is always cleared, and an unnamed
                            // user is not re-added.
                            case "ADD-IMCLOCALUSER":
                                AddCustomClearCmdlet(moNode.ParentNode, cmdlet, cmdletNoun, "Id", moNode.Attributes["id"].Value);
                                if (!cmdlet.Contains(" -Name "))
                                {
                                    // We cannot clear LocalUser with no parameter
                                    returnString = null;
                                }
                                break;
                            case "ADD-IMCSYSLOGCLIENT":
                                AddCustomClearCmdlet(moNode.ParentNode, cmdlet, cmdletNoun, "Name", moNode.Attributes["name"].Value);
                                // For SyslogClient, default dummy values are set. Thus no need to regenerate them
                                if (cmdlet.Contains(" -Hostname \"0.0.0.0\" "))
                                {
                                    returnString = null;
                                }
                                break;
                            // The group map is re-added if either Domain or Name is present; only
                            // an entry missing both keeps just its Clear line.
                            case "ADD-IMCLDAPGROUPMAP":
                                AddCustomClearCmdlet(moNode.ParentNode, cmdlet, cmdletNoun, "Id", moNode.Attributes["id"].Value);
                                if (!cmdlet.Contains(" -Domain ") && !cmdlet.Contains(" -Name "))
                                {
                                    // We cannot clear aaaLdapRoleGroup with no parameter
                                    returnString = null;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // No error id or target object is attached; the exception alone is reported
                    // when the list is written.
                    ErrorRecord er = new ErrorRecord(ex, null, ErrorCategory.NotSpecified, null);
                    this.ConsoleMessageList.Add(new ConsoleErrorMessage
                    {
                        Error = er
                    });
                    return null;
                }

                return returnString;
            }

            /// <summary>
            /// AddAttribute creates an empty clearCmdlets attribute only on the first call, so
            /// later calls append with ';'. Example: users 1 and 2 give "Clear-ImcSnmpUser -Id
            /// 1;Clear-ImcSnmpUser -Id 2", which AddClearCmdlets splits again. The "Add-" to
            /// "Clear-" replacement is case-sensitive.
            /// </summary>
            private void AddCustomClearCmdlet(XmlNode moNode, string cmdlet, string cmdeltName, string namingProperty, string namingPropertyValue)
            {
                this.AddAttribute(moNode, "clearCmdlets", string.Empty);
                string customClearCmdlet = string.Format("{0} -{1} {2}", cmdeltName.Replace("Add-", "Clear-"), namingProperty, namingPropertyValue);
                if (string.IsNullOrEmpty(moNode.Attributes["clearCmdlets"].Value))
                {
                    moNode.Attributes["clearCmdlets"].Value = customClearCmdlet;
                }
                else
                {
                    moNode.Attributes["clearCmdlets"].Value = string.Format("{0};{1}", moNode.Attributes["clearCmdlets"].Value, customClearCmdlet);
                }
            }

            /// <summary>
            /// Returns true at the first value found as a substring of cmdlet. It returns false for
            /// an empty array.
            /// </summary>
            private bool StringContainAny(string cmdlet, string[] values)
            {
                foreach (string value in values)
                {
                    if (cmdlet.Contains(value))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// Writes the node with indentation and one attribute per line, then prefixes every
            /// line with '#', so the XML can sit in the script as comment lines.
            /// </summary>
            protected string GetVerboseMessage(XmlNode moNode)
            {
                StringBuilder messageBuilder = new StringBuilder();
                XmlWriterSettings ws = new XmlWriterSettings();
                ws.Indent = true;
                ws.NewLineOnAttributes = true;
                ws.OmitXmlDeclaration = true;
                XmlWriter xw = XmlWriter.Create(messageBuilder, ws);
                moNode.WriteTo(xw);
                xw.Flush();

                // Append the # char to each xml line.
                string message = messageBuilder.ToString();
                // Each "\n" or "\r\n" becomes the platform newline followed by '#'. Together with
                // the '#' added next, "<a\n  b=..." becomes "#<a" and "#  b=...".
                message = System.Text.RegularExpressions.Regex.Replace(message, @"(\r?\n)", Environment.NewLine + "#");
                message = "#" + message;
                return message;
            }

            /// <summary>
            /// Produces a PowerShell hashtable literal with a trailing "; " before the closing
            /// brace, e.g. "@{Name="x"; Id=1; }". Values are inserted verbatim, so they must
            /// already be formatted. Key order follows Hashtable enumeration order, not insertion
            /// order.
            /// </summary>
            protected string CreatePropertyMap(Hashtable propertyMap)
            {
                string streamOut = "@{";
                foreach (string key in propertyMap.Keys)
                {
                    streamOut = String.Concat(streamOut, key, "=", propertyMap[key], "; ");
                }
                return streamOut + "}";
            }

            /// <summary>
            /// Fallback for elements without matching cmdlet metadata. It emits a
            /// Get-ImcManagedObject pipeline ending in Remove, Add or Set-ImcManagedObject, keyed
            /// by the dn passed as key.
            /// </summary>
            protected string FormGenericCmdlet(XmlNode classNode, string key)
            {
                String streamOut = string.Empty;
                string[] stringStatus;
                ClassStatus status = ClassStatus.None;
                Hashtable propertyMap = new Hashtable();

                // The status attribute is a comma list, e.g. "created, modified", whose trimmed
                // words set flags. Unknown words set nothing.
                if (null != classNode.Attributes.GetNamedItem("status") && (!String.IsNullOrEmpty(classNode.Attributes.GetNamedItem("status").Value.ToString())))
                {
                    stringStatus = classNode.Attributes.GetNamedItem("status").Value.Split(',');
                    stringStatus = Array.ConvertAll(stringStatus, element => element.Trim());
                    if (Array.Exists(stringStatus, element => element == "created")) status |= ClassStatus.Created;
                    if (Array.Exists(stringStatus, element => element == "modified")) status |= ClassStatus.Modified;
                    if (Array.Exists(stringStatus, element => element == "deleted")) status |= ClassStatus.Deleted;
                    if (Array.Exists(stringStatus, element => element == "removed")) status |= ClassStatus.Removed;
                }
                else
                {
                    // With no status attribute, or an empty one, the element is treated as created
                    // with properties, so an Add line with a -PropertyMap is produced.
                    status = ClassStatus.Created | ClassStatus.Modified;
                }

                // Every attribute except dn, rn and status becomes a map entry. "Filter" is
                // renamed to "FilterValue", and the first letter is uppercased, e.g. "adminState"
                // becomes "AdminState".
                foreach (System.Xml.XmlAttribute att in classNode.Attributes)
                {
                    string attribute = att.Name;
                    string value = Utils.FormatCmdletParameterValue(att.Value, null);

                    // Exclude "dn", "rn" and "status"
                    if (!attribute.Equals("dn") && !attribute.Equals("rn") && !attribute.Equals("status"))
                    {
                        string paramName;

                        if (String.Compare(attribute, "Filter", true) == 0)
                        {
                            paramName = "FilterValue";
                        }
                        else
                        {
                            paramName = attribute;
                        }

                        if (!String.IsNullOrEmpty(paramName))
                        {
                            paramName = char.ToUpperInvariant(paramName[0]) + paramName.Substring(1);
                        }
                        propertyMap.Add(paramName, value);
                    }
                }

                // Deletion wins over creation or modification: "created,deleted" yields a Remove
                // pipeline.
                if ((status & ClassStatus.Deleted) == ClassStatus.Deleted || (status & ClassStatus.Removed) == ClassStatus.Removed)
                {
                    streamOut = String.Format("Get-ImcManagedObject -Dn {0} | Remove-ImcManagedObject", key);
                }
                else if ((status & ClassStatus.Created) == ClassStatus.Created)
                {
                    // The dn is quoted into the map. The pipeline starts at the parent dn, e.g.
                    // key "sys/a/b" gives "Get-ImcManagedObject -Dn sys/a | Add-ImcManagedObject
                    // -XmlTag <name>".
                    propertyMap.Add("Dn", "\"" + key + "\"");
                    string curdn = key.Substring(0, key.LastIndexOf('/'));

                    streamOut = String.Format("Get-ImcManagedObject -Dn {0} | Add-ImcManagedObject -XmlTag {1}", curdn, classNode.Name);
                    // The property map is attached only when Modified is also set; the default
                    // status sets both flags.
                    if ((status & ClassStatus.Modified) == ClassStatus.Modified)
                    {
                        streamOut += " -PropertyMap " + CreatePropertyMap(propertyMap);
                    }

                    // Recorded so that the final warning lists this element as lacking a dedicated
                    // Add/Set cmdlet.
                    if (!nounsNotSupportingAddSet.Contains(classNode.Name))
                    {
                        nounsNotSupportingAddSet.Add(classNode.Name);
                    }
                }
                else if ((status & ClassStatus.Modified) == ClassStatus.Modified)
                {
                    streamOut = String.Format("Get-ImcManagedObject -Dn {0} | Set-ImcManagedObject", key);
                    streamOut += " -PropertyMap " + CreatePropertyMap(propertyMap);

                    if (!nounsNotSupportingAddSet.Contains(classNode.Name))
                    {
                        nounsNotSupportingAddSet.Add(classNode.Name);
                    }
                }

                else if (!string.IsNullOrEmpty(classNode.Attributes.GetNamedItem("status").Value))
                {
                    throw new Exception(string.Format("XML request status ({0}) is invalid.", classNode.Attributes.GetNamedItem("status").Value));
                }

                return streamOut;
            }

            /// <summary>
            /// Chooses the cmdlet for one element. Elements whose name equals the lowercased
            /// ClassId of their CmdletMetaDict entry get Noun-specific cmdlets; all others go to
            /// FormGenericCmdlet. The status comes from the status attribute or, when absent, from
            /// the verbs the metadata offers. A Get pipeline from DnToGetCmdlet is prefixed, and
            /// parameters come from GetCmdletAttributes.
            /// </summary>
            protected string GetConfigCmdlet(System.Xml.XmlNode node)
            {
                Hashtable propertyMap = new Hashtable();
                string returnValue = String.Empty;
                bool isParentCreating = false;

                if (node == null)
                {
                    return null;
                }

                string curdn = null;
                string cmdDnAttValue = null;
                string nameString = node.Name;
                CmdletMeta cmd = null;

                if (null != node.Attributes.GetNamedItem("dn"))
                {
                    curdn = node.Attributes.GetNamedItem("dn").Value;
                }

                string classIdWithFirstLetterSmall = null;

                // Example: ClassId "AaaUser" becomes "aaaUser". The element name must equal it
                // exactly, since the comparison is ordinal and case-sensitive.
                if (CmdletUtils.CmdletMetaDict.ContainsKey(nameString))
                {
                    cmd = CmdletUtils.CmdletMetaDict[nameString];
                    classIdWithFirstLetterSmall = cmd.ClassId;

                    if (!String.IsNullOrEmpty(classIdWithFirstLetterSmall))
                    {
                        classIdWithFirstLetterSmall = char.ToLowerInvariant(classIdWithFirstLetterSmall[0]) + classIdWithFirstLetterSmall.Substring(1);
                    }
                }

                if (classIdWithFirstLetterSmall == null || !nameString.Equals(classIdWithFirstLetterSmall, StringComparison.Ordinal))
                {
                    returnValue = this.FormGenericCmdlet(node, curdn);
                    return returnValue;
                }

                string noun = cmd.Noun;
                ClassStatus status = ClassStatus.None;
                ClassStatus statusVal = ClassStatus.None;
                string[] stringStatus;

                // if Status is provided
                if (null != node.Attributes.GetNamedItem("status") && !String.IsNullOrEmpty(node.Attributes.GetNamedItem("status").Value.ToString()))
                {
                    stringStatus = node.Attributes.GetNamedItem("status").Value.Split(',');
                    stringStatus = Array.ConvertAll(stringStatus, element => element.Trim());
                    if (Array.Exists(stringStatus, element => element == "created")) status |= ClassStatus.Created;
                    if (Array.Exists(stringStatus, element => element == "modified")) status |= ClassStatus.Modified;
                    if (Array.Exists(stringStatus, element => element == "deleted")) status |= ClassStatus.Deleted;
                    if (Array.Exists(stringStatus, element => element == "removed")) status |= ClassStatus.Removed;
                }
                else if ((cmd.Verb & Verb.Add) != 0 || customAdd.Contains(cmd.ClassId))
                {
                    if (AllNamingPropertiesAvailableInXml(cmd.ClassId, node))
                    {
                        status |= ClassStatus.Created | ClassStatus.Modified;
                    }
                    else if ((cmd.Verb & Verb.Set) != 0)
                    {
                        status |= ClassStatus.Modified;
                    }
                    else
                    {
                        status |= ClassStatus.Modified | ClassStatus.Generic;
                    }
                }
                else if ((cmd.Verb & Verb.Set) != 0)
                {
                    status |= ClassStatus.Modified;
                }
                else if ((cmd.Verb & Verb.Export) != 0 || (cmd.Verb & Verb.Import) != 0 ||
                     (cmd.Verb & Verb.Start) != 0 || (cmd.Verb & Verb.Stop) != 0)
                {
                    return null;
                }
                else
                {
                    status |= ClassStatus.Modified | ClassStatus.Generic;
                }

                // The Get pipeline is built only for a non-empty dn that does not start with '/'.
                // Without it, the Remove cmdlet stands alone.
                if ((status & ClassStatus.Deleted) == ClassStatus.Deleted || (status & ClassStatus.Removed) == ClassStatus.Removed)
                {
                    if (!string.IsNullOrEmpty(curdn) && !curdn.StartsWith("/")) { returnValue = DnToGetCmdlet(curdn, ""); }
                    if (!string.IsNullOrEmpty(returnValue)) { returnValue += " | "; }

                    cmdDnAttValue = "Remove-" + noun;
                    // Without a Remove verb, the line becomes Remove-ImcManagedObject, and a
                    // warning naming the missing Remove-<Noun> is queued.
                    if ((cmd.Verb & Verb.Remove) != Verb.Remove)
                    {
                        status |= ClassStatus.Generic;
                        cmdDnAttValue = "Remove-ImcManagedObject";
                        string cmdletSugMsg = string.Format("#INFO: Remove-{0} cmdlet does not exist.\n#Post your query or feedback in Calranex UCS Integrations Communities (https://communities.example/integrations) or contact Calranex TAC.", noun);
                        this.ConsoleMessageList.Add(new ConsoleWarningMessage
                        {
                            Message = cmdletSugMsg
                        });
                    }
                    returnValue += cmdDnAttValue;
                }
                else if ((status & ClassStatus.Created) == ClassStatus.Created)
                {
                    // A class with pipeline parents is added from its parent: the last dn segment
                    // is dropped before building the Get pipeline. Example: "sys/x-1/y" pipes from
                    // the Get for "sys/x-1".
                    if (cmd.PipelineClassId.Length > 0)
                    {
                        curdn = curdn.Substring(0, curdn.LastIndexOf('/'));
                        if (!string.IsNullOrEmpty(curdn) && !curdn.StartsWith("/")) { returnValue = DnToGetCmdlet(curdn, ""); }
                        if (!string.IsNullOrEmpty(returnValue)) { returnValue += " | "; }
                    }
                    else
                    {
                        //useful to add dn to propertyMap of Add- cmdlet which is dnset type
                        isParentCreating = true;
                    }

                    cmdDnAttValue = "Add-" + noun;
                    // When there is no Add cmdlet, Add-ImcManagedObject is used, and the generic
                    // branch appends its -ClassId and -PropertyMap.
                    if ((cmd.Verb & Verb.Add) != Verb.Add && !customAdd.Contains(cmd.ClassId))
                    {
                        status |= ClassStatus.Generic;
                        cmdDnAttValue = "Add-ImcManagedObject";
                        if (!nounsNotSupportingAddSet.Contains(nameString))
                        {
                            nounsNotSupportingAddSet.Add(nameString);
                        }
                    }

                    returnValue += cmdDnAttValue;
                }
                else if ((status & ClassStatus.Modified) == ClassStatus.Modified)
                {
                    if (!string.IsNullOrEmpty(curdn) && !curdn.StartsWith("/")) { returnValue = DnToGetCmdlet(curdn, ""); }
                    if (!string.IsNullOrEmpty(returnValue)) { returnValue += " | "; }

                    cmdDnAttValue = "Set-" + noun;
                    // With no Set verb, the line becomes Set-ImcManagedObject with a -PropertyMap,
                    // and the element is recorded for the warning.
                    if ((cmd.Verb & Verb.Set) != Verb.Set)
                    {
                        status |= ClassStatus.Generic;
                        cmdDnAttValue = "Set-ImcManagedObject";
                        if (!nounsNotSupportingAddSet.Contains(nameString))
                        {
                            nounsNotSupportingAddSet.Add(nameString);
                        }
                    }

                    returnValue += cmdDnAttValue;
                }
                else if ((status & ClassStatus.CustomGet) == ClassStatus.CustomGet)
                {
                    if (!string.IsNullOrEmpty(curdn) && !curdn.StartsWith("/")) { returnValue = DnToGetCmdlet(curdn, ""); }
                    cmdDnAttValue = returnValue;
                }
                else
                {
                    // Every status-less path above sets a flag or returns early, so this point is
                    // reached only with a status attribute holding no recognised word.
                    if (!string.IsNullOrEmpty(node.Attributes.GetNamedItem("status").Value))
                    {
                        throw new Exception(string.Format("XML request status ({0}) is invalid.", node.Attributes.GetNamedItem("status").Value));
                    }

                    return null;
                }

                String tempVal;
                // Generic cmdlets take their values in one -PropertyMap, and creation also adds
                // -ClassId. Named cmdlets instead get " -Name value" pairs appended directly.
                if ((status & ClassStatus.Generic) == ClassStatus.Generic)
                {
                    tempVal = GetCmdletAttributes(node, cmdDnAttValue, cmd.Noun, cmd.ClassId, propertyMap, status, isParentCreating);
                    if ((status & ClassStatus.Created) == ClassStatus.Created)
                    {
                        returnValue = returnValue + " -ClassId " + cmd.ClassId;
                    }

                    if (((status & ClassStatus.Created) == ClassStatus.Created || (status & ClassStatus.Modified) == ClassStatus.Modified) &&
                        ((status & ClassStatus.Deleted) != ClassStatus.Deleted && (status & ClassStatus.Removed) != ClassStatus.Removed))
                    {
                        // Nothing is left to set. The element is taken back out of the warning
                        // list, and the trailing cmdlet is cut at the last '|', leaving only the
                        // Get pipeline (which marks the node read-only). Without a pipeline, no
                        // line is produced at all.
                        if (propertyMap.Count == 0)
                        {
                            if (nounsNotSupportingAddSet.Contains(nameString))
                            {
                                nounsNotSupportingAddSet.Remove(nameString);
                            }

                            if (!returnValue.Contains("|"))
                            {
                                return null;
                            }

                            return returnValue.Remove(returnValue.LastIndexOf('|'));
                        }

                        returnValue += " -PropertyMap " + CreatePropertyMap(propertyMap);
                    }
                }
                else
                {
                    // With no settable values, the named cmdlet is cut off at the last '|',
                    // leaving only its Get pipeline. Example: "Get-A -x 1 | Set-A" becomes "Get-A
                    // -x 1 ".
                    tempVal = GetCmdletAttributes(node, cmdDnAttValue, cmd.Noun, cmd.ClassId, null, status, false);
                    if (!string.IsNullOrEmpty(tempVal))
                    {
                        returnValue += tempVal;
                    }
                    else
                    {
                        returnValue = returnValue.Remove(returnValue.LastIndexOf('|'));
                    }
                }
                return returnValue;
            }

            /// <summary>
            /// Naming properties are the bracketed tokens of the class's Rn template. Example:
            /// "user-[id]" requires an attribute named "id", matched case-insensitively. A template
            /// without tokens counts as complete; a null class id or unknown metadata returns
            /// false.
            /// </summary>
            protected bool AllNamingPropertiesAvailableInXml(string classId, XmlNode node)
            {
                // Return false...No necessary information to process
                if (classId == null)
                {
                    return false;
                }

                UcsMoMeta moMeta = Utils.FindMoMetaByClassId(classId);
                // Return false...Error occurred
                if (moMeta == null)
                {
                    return false;
                }

                bool foundProperty = false;

                System.Text.RegularExpressions.MatchCollection allNamingProperties = System.Text.RegularExpressions.Regex.Matches(moMeta.Rn, @"\[([^\]]+)\]");
                // Naming Properties of the MO don't exist
                if (allNamingProperties.Count < 1)
                {
                    return true;
                }

                string namingProperty = string.Empty;
                foreach (System.Text.RegularExpressions.Match match in allNamingProperties)
                {
                    namingProperty = match.Value;
                    namingProperty = namingProperty.TrimStart('[');
                    namingProperty = namingProperty.TrimEnd(']');
                    foundProperty = false;

                    foreach (System.Xml.XmlAttribute attr in node.Attributes)
                    {
                        if (String.Compare(namingProperty, attr.Name, true) == 0)
                        {
                            foundProperty = true;
                            break;
                        }
                    }

                    if (foundProperty == false)
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Turns an element's attributes into cmdlet parameters. When propertyMap is null the
            /// result is a " -Name value" string; otherwise entries go into the map and the string
            /// stays mostly empty. For created objects, naming values missing from the attributes
            /// are parsed out of the rn.
            /// </summary>
            protected string GetCmdletAttributes(System.Xml.XmlNode node, string cmdletName, string noun, string classId, Hashtable propertyMap, ClassStatus classStatus, bool includeDn)
            {
                UcsMoMeta moMeta = Utils.FindMoMetaByClassId(classId);
                if (moMeta == null)
                {
                    return null;
                }

                // For delete/remove, no -XtraProperty is produced: attributes without metadata are
                // collected but then discarded.
                bool addXtraProperty = ((classStatus & ClassStatus.Deleted) == ClassStatus.Deleted || (classStatus & ClassStatus.Removed) == ClassStatus.Removed) ? false : true;
                Hashtable additionalClassProperty = new Hashtable();
                List<string> lstConvertedProperty = new List<string>();

                string returnString = string.Empty;
                foreach (XmlAttribute att in node.Attributes)
                {
                    string attName = att.Name;
                    string paramName = string.Empty;
                    // A literal '|' inside a value is masked, so later splits on '|' see only
                    // pipeline separators. AddCmdletMessage restores it when the line is printed.
                    string paramValue = att.Value.Replace("|", "_#PIPE#_");

                    switch (node.Name)
                    {
                        // For rack units, adminPower is derived from operPower, e.g. operPower
                        // "on" gives "up" and anything else, or no operPower, gives "down".
                        case "computeRackUnit":
                            if (attName.Equals("adminPower"))
                            {
                                if (node.Attributes["operPower"] != null && node.Attributes["operPower"].Value == "on")
                                {
                                    paramValue = "up";
                                    break;
                                }
                                paramValue = "down";
                            }
                            break;
                        // A boot mode of "None", compared case-insensitively, is written as
                        // "Legacy".
                        case "lsbootDevPrecision":
                            if (attName == "configuredBootMode" && paramValue.Equals("None", StringComparison.OrdinalIgnoreCase))
                            {
                                paramValue = "Legacy";
                            }
                            break;
                    }
                    if (!attName.Equals("dn") || includeDn)
                    {
                        if (!attName.Equals("rn") && !attName.Equals("status"))
                        {
                            // Looks up the property name by element tag and attribute. A null
                            // result means no metadata, and the attribute goes to the
                            // extra-property branch below.
                            paramName = GetAttributeName(node.Name, attName);
                            string cmdletAttributeKeyName;
                            if (String.Compare(paramName, "Filter", true) == 0)
                            {
                                cmdletAttributeKeyName = "FilterValue";
                            }
                            else
                            {
                                cmdletAttributeKeyName = paramName;
                            }

                            if (!string.IsNullOrEmpty(paramName))
                            {
                                // Set lines, including Set-ImcManagedObject, keep only read-write
                                // properties whose value passes metadata validation.
                                if (cmdletName.Contains("Set-Imc"))
                                {
                                    if (moMeta.FindPropertyByName(paramName).Access == UcsPropertyMeta.AccessType.ReadWrite)
                                    {
                                        lstConvertedProperty.Add(paramName);
                                        // Storage AdminAction values and a storageVirtualDrive
                                        // RAID level are kept even when validation rejects them.
                                        if (moMeta.FindPropertyByName(paramName).ValidatePropertyValue(paramValue) || (storageNoun.Contains(node.Name) && paramName == "AdminAction") || (node.Name == "storageVirtualDrive" && paramName == StorageVirtualDrive.RaidLevelMeta.Name))
                                        {
                                            if (propertyMap == null)
                                            {
                                                returnString += string.Format(" -{0} {1}", cmdletAttributeKeyName, Utils.FormatCmdletParameterValue(paramValue, moMeta.FindPropertyByName(paramName).Type));
                                            }
                                            else
                                            {
                                                propertyMap.Add(cmdletAttributeKeyName, Utils.FormatCmdletParameterValue(paramValue, moMeta.FindPropertyByName(paramName).Type));
                                            }
                                        }
                                    }
                                }
                                else if (cmdletName.Contains("Add-Imc") && moMeta.FindPropertyByName(paramName).Access != UcsPropertyMeta.AccessType.ReadOnly)
                                {
                                    lstConvertedProperty.Add(paramName);
                                    if (moMeta.FindPropertyByName(paramName).ValidatePropertyValue(paramValue))
                                    {
                                        if (propertyMap == null)
                                        {
                                            returnString += string.Format(" -{0} {1}", cmdletAttributeKeyName, Utils.FormatCmdletParameterValue(paramValue, moMeta.FindPropertyByName(paramName).Type));
                                        }
                                        else
                                        {
                                            propertyMap.Add(cmdletAttributeKeyName, Utils.FormatCmdletParameterValue(paramValue, moMeta.FindPropertyByName(paramName).Type));
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An attribute unknown to the metadata keeps its own name with the
                                // first letter uppercased. It is formatted with no type and, for
                                // string output, is collected for -XtraProperty.
                                if (!string.IsNullOrEmpty(attName))
                                {
                                    attName = char.ToUpperInvariant(attName[0]) + attName.Substring(1);
                                }
                                paramValue = Utils.FormatCmdletParameterValue(paramValue, null);
                                if (propertyMap == null)
                                    additionalClassProperty.Add(attName, paramValue);
                                else
                                    propertyMap.Add(attName, paramValue);
                            }
                        }
                    }
                }
                // The rn comes from the rn attribute, or else from the text after the last '/' of
                // the dn, e.g. "sys/a/user-5" gives "user-5".
                if ((classStatus & ClassStatus.Created) == ClassStatus.Created)
                {
                    string curRn = string.Empty;
                    if (null != node.Attributes.GetNamedItem("rn"))
                    {
                        curRn = node.Attributes.GetNamedItem("rn").Value;
                    }
                    else if (null != node.Attributes.GetNamedItem("dn"))
                    {
                        string curdn = node.Attributes.GetNamedItem("dn").Value;
                        curRn = System.Text.RegularExpressions.Regex.Replace(curdn, @"^.*/", "");
                    }
                    if (!string.IsNullOrEmpty(curRn))
                    {
                        // Each "[name]" in the Rn template becomes a lazy named group, e.g.
                        // "user-[id]" gives "^user-(?<id>.*?)$", which captures "5" from "user-5".
                        string pattern = System.Text.RegularExpressions.Regex.Replace(moMeta.Rn, "\\[([^\\]]+)\\]", "(?<${1}>.*?)");
                        // A '|' in the template is escaped so the regex treats it as a literal
                        // character and not as alternation.
                        if (System.Text.RegularExpressions.Regex.Match(pattern, @"\|").Success)
                        {
                            pattern = System.Text.RegularExpressions.Regex.Replace(pattern, @"\|", @"\|");
                        }
                        string fullPattern = @"^" + pattern + @"$";
                        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(fullPattern);
                        System.Text.RegularExpressions.GroupCollection groups = regex.Match(curRn).Groups;
                        int index = 0;

                        // Get parameter values from rn
                        foreach (string groupName in regex.GetGroupNames())
                        {
                            // Group name "0" comes first and is the whole match, so it is skipped.
                            // Values already taken from attributes are not added twice.
                            if (index != 0 && !lstConvertedProperty.Contains(groupName))
                            {
                                if (propertyMap == null)
                                    returnString += string.Format(" -{0} {1}", groupName, Utils.FormatCmdletParameterValue(groups[groupName].Value, moMeta.FindPropertyByName(groupName).Type));
                                else
                                    propertyMap.Add(groupName, Utils.FormatCmdletParameterValue(groups[groupName].Value, moMeta.FindPropertyByName(groupName).Type));
                                lstConvertedProperty.Add(groupName);
                            }
                            index++;
                        }
                    }
                }
                // Extra properties are appended as one -XtraProperty hashtable, and the noun is
                // recorded because these lines need review.
                if (addXtraProperty)
                {
                    if (additionalClassProperty.Count > 0)
                    {
                        // Add- and Set- cmdlet is not supported with XtraProperty. Thus exclude those from overall support list.
                        if (!nounsNotSupportingAddSet.Contains(noun))
                        {
                            nounsNotSupportingAddSet.Add(noun);
                        }
                        returnString = returnString + " -XtraProperty " + CreatePropertyMap(additionalClassProperty);
                    }
                }
                return returnString;
            }

            /// <summary>
            /// Returns the metadata property name for an XML attribute of the given tag. It returns
            /// null when either the tag or the attribute is unknown.
            /// </summary>
            protected string GetAttributeName(string nodeName, string attribute)
            {
                UcsMoMeta moMeta = Utils.FindMoMetaByXmlTag(nodeName);
                string returnValue = null;
                UcsPropertyMeta propMeta = (moMeta == null ? null : moMeta.FindPropertyByXmlAttribute(attribute));
                if (propMeta != null)
                {
                    returnValue = propMeta.Name;
                }
                return returnValue;
            }

            /// <summary>
            /// Finds which child class of the previous class an rn belongs to; a null previous
            /// class means the root entry "TopRoot". The first pass accepts an exact match with a
            /// literal template, or a template whose token values all validate. The second pass
            /// falls back to the first child whose template is made only of tokens.
            /// </summary>
            protected string getClassIdForRn(string rn, string prevClassId)
            {
                CmdletMeta prevClassIdInCmdletMeta = CmdletUtils.CmdletMetaDict[prevClassId == null ? "TopRoot" : prevClassId];

                if (prevClassIdInCmdletMeta == null)
                {
                    return null;
                }

                UcsMoMeta moMeta = Utils.FindMoMetaByClassId(prevClassIdInCmdletMeta.ClassId);

                // Return false...Error occurred
                if (moMeta == null)
                {
                    return null;
                }

                bool error = false;
                // Loop all child class of parent MO

                //first for good matches
                foreach (string childClassId in moMeta.ChildClassId)
                {
                    // Flex-flash rns are kept from matching the plain storage controller in the
                    // first pass.
                    if (childClassId == "StorageController" && rn.StartsWith("storage-flexflash")) { continue; }

                    UcsMoMeta childMoMeta = Utils.FindMoMetaByClassId(childClassId);
                    if (childMoMeta != null)
                    {
                        System.Text.RegularExpressions.Match oneOrMoreNamingPropMatch = System.Text.RegularExpressions.Regex.Match(childMoMeta.Rn, @"(\[[^\]]+\])");
                        if (!oneOrMoreNamingPropMatch.Success)
                        {
                            if (childMoMeta.Rn.Equals(rn))
                            {
                                return childMoMeta.ClassId;
                            }
                        }
                        else
                        {
                            // Matches when literal text touches a token, e.g. "user-[id]" matches
                            // on "-[". A template such as "[name]" alone does not, so it is left
                            // for the second pass.
                            System.Text.RegularExpressions.Match multipleNamingPropMatch = System.Text.RegularExpressions.Regex.Match(childMoMeta.Rn, @"(([^\]]\[)|(\][^\[]))");
                            if (multipleNamingPropMatch.Success)
                            {
                                string pattern = System.Text.RegularExpressions.Regex.Replace(childMoMeta.Rn, @"\[([^\]]+)\]", "(?<${1}>.*?)");
                                if (System.Text.RegularExpressions.Regex.Match(pattern, @"\|").Success)
                                {
                                    pattern = System.Text.RegularExpressions.Regex.Replace(pattern, @"\|", @"\|");
                                }

                                string fullPattern = @"^" + pattern + @"$";
                                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(fullPattern);
                                System.Text.RegularExpressions.GroupCollection groups = regex.Match(rn).Groups;
                                if (groups.Count > 1)
                                {
                                    error = false;
                                    int index = 0;
                                    foreach (string groupName in regex.GetGroupNames())
                                    {
                                        // Every captured value must pass its property's
                                        // validation; the first failure moves on to the next child
                                        // class.
                                        if (index != 0 && !childMoMeta.FindPropertyByName(groupName).ValidatePropertyValue(groups[groupName].Value))
                                        {
                                            error = true;
                                            break;
                                        }
                                        index++;
                                    }

                                    if (!error)
                                    {
                                        return childMoMeta.ClassId;
                                    }
                                }
                            }
                        }
                    }
                }
                // Loop all child class of parent MO
                // Second pass
                foreach (string childClassId in moMeta.ChildClassId)
                {
                    UcsMoMeta childMoMeta = Utils.FindMoMetaByClassId(childClassId);
                    if (childMoMeta != null)
                    {
                        // Matches templates consisting only of tokens, e.g. "[name]" or "[a][b]",
                        // which would match almost any rn.
                        System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(childMoMeta.Rn, @"^(\[[^\]]+\])+$");
                        if (match.Success)
                        {
                            return childMoMeta.ClassId;
                        }
                    }
                }

                return null;
            }

            /// <summary>
            /// True when the class's Rn template contains at least one "[token]". It is false for a
            /// null id or unknown metadata.
            /// </summary>
            protected bool isThereNamingProperty(string classId)
            {
                // Return false...No necessary information to process
                if (classId == null)
                {
                    return false;
                }

                UcsMoMeta meta = Utils.FindMoMetaByClassId(classId);

                // Return false...Error occurred
                if (meta == null)
                {
                    return false;
                }

                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(meta.Rn, @"(\[[^\]]+\])");
                if (match.Success)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Returns the raw Rn template, e.g. "user-[id]", or null when the class is unknown.
            /// </summary>
            protected string getMatchingRnFromClassId(string classId)
            {
                if (classId == null)
                {
                    return null;
                }

                UcsMoMeta meta = Utils.FindMoMetaByClassId(classId);

                // Return false...Error occurred
                if (meta == null)
                {
                    return null;
                }
                return meta.Rn;
            }

            /// <summary>
            /// Zero pipeline parent classes: the object is reached without piping from a parent
            /// Get.
            /// </summary>
            protected bool classHasFixedParentDN(string classId)
            {
                if (CmdletUtils.CmdletMetaDict[classId].PipelineClassId.Length == 0)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Exactly one pipeline parent class.
            /// </summary>
            protected bool classHasOneParent(string classId)
            {
                if (CmdletUtils.CmdletMetaDict[classId].PipelineClassId.Length == 1)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// More than one pipeline parent class, so the parent type must be spelled out in the
            /// Get pipeline.
            /// </summary>
            protected bool classHasMultipleParents(string classId)
            {
                if (CmdletUtils.CmdletMetaDict[classId].PipelineClassId.Length > 1)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Builds one "Get-&lt;Noun&gt;" segment. Naming values are parsed from the rn,
            /// -LimitScope is added when the previous class is one of the cmdlet's
            /// LimitScopeParents, and " | " is appended unless count is 0 (the last dn component).
            /// Example: template "user-[id]", rn "user-3", count 1 gives "Get-&lt;Noun&gt; -id
            /// &lt;formatted 3&gt; | ".
            /// </summary>
            protected string generateCmdletForClassId(string rn, string classId, string pipelineClassId, bool namingPropExists, int count)
            {
                string namingProps = null;
                string tempClassId = null;
                bool ruleBasedClassLimitScope = false;

                // Return false...No necessary information to process
                if (classId == null)
                {
                    return null;
                }

                // Return false...Error, Process Later
                CmdletMeta cmdlet = CmdletUtils.CmdletMetaDict[classId];
                if (cmdlet == null)
                {
                    return null;
                }

                if (namingPropExists == true)
                {
                    // Naming properties exist
                    namingProps = getMatchingRnFromClassId(classId);
                    string nameCmdletPart = getCmdletOptions(rn, namingProps, cmdlet.ClassId);

                    foreach (string limitScopeParent in cmdlet.LimitScopeParents)
                    {
                        if (pipelineClassId == limitScopeParent)
                        {
                            ruleBasedClassLimitScope = true;
                            break;
                        }
                    }

                    if (count == 0)
                    {
                        if (ruleBasedClassLimitScope == true)
                        {
                            tempClassId = "Get-" + cmdlet.Noun + nameCmdletPart + " -LimitScope";
                        }
                        else
                        {
                            tempClassId = "Get-" + cmdlet.Noun + nameCmdletPart;
                        }
                    }
                    else
                    {
                        if (ruleBasedClassLimitScope == true)
                        {
                            tempClassId = "Get-" + cmdlet.Noun + nameCmdletPart + " -LimitScope | ";
                        }
                        else
                        {
                            tempClassId = "Get-" + cmdlet.Noun + nameCmdletPart + " | ";
                        }
                    }
                }
                else
                {
                    //Naming properties don't exist
                    if (count == 0)
                    {
                        tempClassId = "Get-" + cmdlet.Noun;
                    }
                    else
                    {
                        tempClassId = "Get-" + cmdlet.Noun + " | ";
                    }
                }

                return tempClassId;
            }

            /// <summary>
            /// Produces " -name value" for each named group of the template matched against the rn.
            /// Values are formatted by property type. It returns null when the class is unknown.
            /// </summary>
            protected string getCmdletOptions(string rn, string metaRn, string classId)
            {
                UcsMoMeta meta = Utils.FindMoMetaByClassId(classId);
                if (meta == null)
                {
                    return null;
                }

                string returnString = string.Empty;
                int index = 0;
                string pattern = System.Text.RegularExpressions.Regex.Replace(metaRn, "\\[([^\\]]+)\\]", "(?<${1}>.*?)");
                if (System.Text.RegularExpressions.Regex.Match(pattern, @"\|").Success)
                {
                    pattern = System.Text.RegularExpressions.Regex.Replace(pattern, @"\|", @"\|");
                }
                string fullpattern = @"^" + pattern + @"$";
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(fullpattern);
                System.Text.RegularExpressions.GroupCollection groups = regex.Match(rn).Groups;
                foreach (string groupName in regex.GetGroupNames())
                {
                    if (index != 0)
                    {
                        returnString = returnString + " -" + groupName + " " + Utils.FormatCmdletParameterValue(groups[groupName].Value, meta.FindPropertyByName(groupName).Type);
                    }
                    index++;
                }

                return returnString;
            }

            /// <summary>
            /// Returns the captured value of the one named group param, or an empty string when the
            /// template has no such group.
            /// </summary>
            protected string getParamValue(string rn, string metaRn, string param)
            {
                string returnString = string.Empty;
                int index = 0;
                string pattern = System.Text.RegularExpressions.Regex.Replace(metaRn, "\\[([^\\]]+)\\]", "(?<${1}>.*?)");
                if (System.Text.RegularExpressions.Regex.Match(pattern, @"\|").Success)
                {
                    pattern = System.Text.RegularExpressions.Regex.Replace(pattern, @"\|", @"\|");
                }
                string fullpattern = @"^" + pattern + @"$";
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(fullpattern);
                System.Text.RegularExpressions.GroupCollection groups = regex.Match(rn).Groups;
                foreach (string groupName in regex.GetGroupNames())
                {
                    if (index != 0 && groupName.Equals(param))
                    {
                        returnString = groups[groupName].Value;
                        break;
                    }
                    index++;
                }

                return returnString;
            }

            /// <summary>
            /// Builds a Get pipeline that reaches a dn. Each rn is resolved to a class from the
            /// previous one. Leading components without naming properties and with a single or
            /// fixed parent are skipped, unless one is last. From the first component that needs
            /// identifying, every component adds a segment. Example: for "a/b-1/c", with a plain
            /// and b keyed, the result is "Get-B -x 1 | Get-C".
            /// </summary>
            protected string DnToGetCmdlet(string dn, string finalClassName = "")
            {
                string[] dnComponents = dn.Split('/');
                int componentCount = dnComponents.Length;
                bool notContainingNamingProperties = true;
                bool parentContainsNamingProperties = false;
                string classId = null;
                string parentClassId = null;

                string streamOut = string.Empty;
                string tempClassId = string.Empty;
                string returnString = string.Empty;
                foreach (string rn in dnComponents)
                {
                    // finalClassName overrides only the last component's class; earlier components
                    // are always resolved from their rn.
                    if (componentCount == 1 && finalClassName != "")
                    {
                        classId = finalClassName;
                    }
                    else
                    {
                        classId = getClassIdForRn(rn, parentClassId);
                    }

                    // An unresolvable component aborts with an exception that
                    // GenerateConfigCmdlets reports as an error.
                    if (string.IsNullOrEmpty(classId))
                    {
                        throw new Exception("Error parsing Dn: " + dn);
                    }

                    parentContainsNamingProperties = isThereNamingProperty(classId);
                    componentCount -= 1;

                    if (notContainingNamingProperties == true)
                    {
                        // A plain component is emitted only when it is the last one; otherwise the
                        // pipeline starts further down.
                        if (parentContainsNamingProperties == false && (!classHasMultipleParents(classId) || classHasFixedParentDN(classId)))
                        {
                            if (componentCount == 0)
                            {
                                tempClassId = generateCmdletForClassId(rn, classId, parentClassId, parentContainsNamingProperties, componentCount);
                                returnString = returnString + tempClassId;
                            }
                        }
                        else if (classHasOneParent(classId) || classHasFixedParentDN(classId))
                        {
                            notContainingNamingProperties = false;
                            // OrgOrg gets a fixed root-level org lookup instead of a generated
                            // segment, with a trailing pipe unless it is last.
                            if (classId != "OrgOrg")
                            {
                                tempClassId = generateCmdletForClassId(rn, classId, parentClassId, parentContainsNamingProperties, componentCount);
                            }
                            else
                            {
                                if (componentCount > 0)
                                {
                                    tempClassId = "Get-UcsOrg -Level root | ";
                                }
                                else
                                {
                                    tempClassId = "Get-UcsOrg -Level root ";
                                }
                            }
                            returnString = returnString + tempClassId;
                        }
                        else
                        {
                            // With several possible parents, the parent class segment is emitted
                            // before this component's own. When the parent class is null, the
                            // first segment is null and concatenation adds nothing. The explicit "
                            // | " is needed at count 0 because the parent segment then carries no
                            // trailing pipe.
                            notContainingNamingProperties = false;
                            // Generate first segment using grand parent class
                            tempClassId = generateCmdletForClassId(rn, parentClassId, parentClassId, false, componentCount);
                            returnString = returnString + tempClassId;
                            // Generate second segment using parent class
                            tempClassId = generateCmdletForClassId(rn, classId, parentClassId, parentContainsNamingProperties, componentCount);
                            if (componentCount == 0)
                            {
                                returnString = returnString + " | " + tempClassId;
                            }
                            else
                            {
                                returnString += tempClassId;
                            }
                        }
                    }
                    else
                    {
                        tempClassId = generateCmdletForClassId(rn, classId, parentClassId, parentContainsNamingProperties, componentCount);
                        returnString = returnString + tempClassId;
                    }
                    parentClassId = classId;
                }
                return returnString;
            }

            /// <summary>
            /// Depth-first over the tree: the node gets its Cmdlet and a CmdletLevel one deeper
            /// than its caller's (top elements get 1). Its children are processed first, and then
            /// the node itself is removed when its line is absent or Get-only, it has no children
            /// left, and it has no queued clears. Returns true when the node was removed.
            /// </summary>
            private bool RemoveNodeRecursive(XmlNode cmdletNode, int parentLevel)
            {
                XmlNode mo = cmdletNode;

                // Node snippet to add Cmdlet attribute
                string cmdlets = GenerateConfigCmdlets(mo);
                if (!string.IsNullOrEmpty(cmdlets))
                {
                    AddAttribute(mo, "Cmdlet", cmdlets);
                }

                int childParentLevel = parentLevel + 1;
                AddAttribute(mo, "CmdletLevel", childParentLevel.ToString());

                // Children first, so a parent whose children were all pruned becomes childless and
                // can be pruned as well. The index is stepped back after a removal, as in
                // ProcessXml.
                for (int count = 0; count < mo.ChildNodes.Count; count++)
                {
                    bool isRemoved = RemoveNodeRecursive(mo.ChildNodes[count], childParentLevel);
                    if (isRemoved)
                    {
                        count = count - 1;
                    }
                }

                string cmdlet = null;
                if (null != mo.Attributes && null != mo.Attributes["Cmdlet"])
                {
                    cmdlet = mo.Attributes["Cmdlet"].Value;
                }

                // A child that queued clearCmdlets on this node keeps it alive, even though its
                // own line is only a Get, so the clears still have a place to be emitted.
                if (IsReadOnlyCmdlet(cmdlet) && !mo.HasChildNodes)
                {
                    if (null == mo.Attributes || null == mo.Attributes["clearCmdlets"] || string.IsNullOrEmpty(mo.Attributes["clearCmdlets"].Value))
                    {
                        mo.ParentNode.RemoveChild(mo);
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Adds the attribute only when the node has an attribute collection and lacks that
            /// name. An existing value is never overwritten, so the first writer wins.
            /// </summary>
            private void AddAttribute(XmlNode moNode, string attName, string attrValue)
            {
                if (null != moNode.Attributes && null == moNode.Attributes[attName])
                {
                    XmlAttribute cmdletAtt = xDocCmdlets.CreateAttribute(attName);
                    moNode.Attributes.Append(cmdletAtt);
                    moNode.Attributes[attName].Value = attrValue;
                }
            }

            /// <summary>
            /// Walks the tree one level at a time using the CmdletLevel values. Parents are emitted
            /// before their children, and every child can then pipe from its parent's variable.
            /// Before a parent's first child it writes the parent's Clear lines and any Start
            /// marker; after the last child it writes any End marker.
            /// </summary>
            private void ExecuteAddConsoleMessages()
            {
                int cmdletLevel = 0;

                while (true)
                {
                    cmdletLevel = cmdletLevel + 1;
                    // Selects every element of the current level in document order. The walk stops
                    // at the first level with no elements; levels are contiguous because each one
                    // is set to its parent's level plus one.
                    XmlNodeList childNodes = xDocCmdlets.SelectNodes(string.Format("//*[@CmdletLevel='{0}']", cmdletLevel));
                    if (childNodes == null)
                    {
                        break;
                    }

                    if (childNodes.Count == 0)
                    {
                        return;
                    }

                    foreach (XmlNode node in childNodes)
                    {
                        if (null != parentNode && !parentNode.Equals(node.ParentNode))
                        {
                            // Write command iff space is not already available
                            this.ConsoleMessageList.Add(new ConsoleCmdletMessage
                            {
                                Message = string.Empty
                            });
                        }

                        // Clears of the parent come before its first child's line, so collections
                        // are reset before entries are re-added. The transaction call here acts
                        // only on a "Start" attribute.
                        if (null != node.ParentNode && node.Equals(node.ParentNode.FirstChild))
                        {
                            AddClearCmdlets(node.ParentNode); // parent node clear cmdlet insertion
                            AddTransactionCmdlets(node);
                        }
                        AddToConsoleMessages(node);
                        // For the last child, the call acts on the "End" attribute and closes the
                        // block after its line.
                        if (null != node.ParentNode && node.Equals(node.ParentNode.LastChild))
                        {
                            AddTransactionCmdlets(node);
                        }
                        parentNode = node.ParentNode;
                    }
                }
            }

            /// <summary>
            /// Emits one "$mo_N = Clear-..." line per ';'-separated entry. GetCmdletMo is called
            /// with Verb.Clear, so the noun is null and a numbered variable is used. For aaaLdap
            /// with more than one clear, the lines are wrapped in a transaction; otherwise a blank
            /// line follows.
            /// </summary>
            private void AddClearCmdlets(XmlNode node)
            {
                if (null != node.Attributes && null != node.Attributes["clearCmdlets"])
                {
                    string cmdlets = node.Attributes["clearCmdlets"].Value;
                    if (string.IsNullOrEmpty(cmdlets))
                    {
                        // There are no clear cmdlets to execute
                        return;
                    }

                    string[] cmdletArray = cmdlets.Split(';');
                    if (null != cmdletArray && cmdletArray.Length > 0)
                    {
                        if (cmdletArray.Length > 1 && node.Name == "aaaLdap")
                        {
                            this.ConsoleMessageList.Add(new ConsoleCmdletMessage
                            {
                                Message = START_TRANSACTION
                            });
                        }
                        string cmdletMo;
                        foreach (string cmdlet in cmdletArray)
                        {
                            cmdletMo = GetCmdletMo(cmdlet, Verb.Clear);
                            AddCmdletMessage(cmdletMo, cmdlet);
                        }
                        System.Threading.Thread.MemoryBarrier();
                        if (cmdletArray.Length > 1 && node.Name == "aaaLdap")
                        {
                            this.ConsoleMessageList.Add(new ConsoleCmdletMessage
                            {
                                Message = COMPLETE_TRANSACTION + Environment.NewLine
                            });
                            return;
                        }
                        this.ConsoleMessageList.Add(new ConsoleCmdletMessage
                        {
                            Message = string.Empty
                        });
                    }
                }
            }

            /// <summary>
            /// Writes Start-ImcTransaction for "Start". For "End" it writes the Complete line
            /// followed by an extra newline. Any other value writes nothing.
            /// </summary>
            private void AddTransactionCmdlets(XmlNode node)
            {
                if (null != node.Attributes && null != node.Attributes["transaction"])
                {
                    string transaction = node.Attributes["transaction"].Value;
                    if (transaction == "Start")
                    {
                        this.ConsoleMessageList.Add(new ConsoleCmdletMessage
                        {
                            Message = START_TRANSACTION
                        });
                    }
                    else if (transaction == "End")
                    {
                        this.ConsoleMessageList.Add(new ConsoleCmdletMessage
                        {
                            Message = COMPLETE_TRANSACTION + Environment.NewLine
                        });
                    }
                }
            }

            /// <summary>
            /// Returns null when the node has no attributes or lacks the named one.
            /// </summary>
            private string GetAttributeValue(XmlNode node, string attrName)
            {
                string attrValue = null;

                if (null != node.Attributes && null != node.Attributes[attrName])
                {
                    attrValue = node.Attributes[attrName].Value;
                }

                return attrValue;
            }

            /// <summary>
            /// Writes the node's "$var = cmdlet" line, rewriting it to pipe from the parent's
            /// variable where possible. After an Add parent, an Add or Get child keeps only its
            /// last segment, and a Set child keeps its last two. Otherwise the parent's SubCmdlet
            /// text is replaced by the parent variable. The node's own variable is stored in
            /// CmdletMoName for its children.
            /// </summary>
            private void AddToConsoleMessages(XmlNode cmdletNode)
            {
                string cmdlet = GetAttributeValue(cmdletNode, "Cmdlet");
                if (string.IsNullOrEmpty(cmdlet))
                {
                    return;
                }

                string parentCmdletMo = GetAttributeValue(cmdletNode.ParentNode, "CmdletMoName");
                string parentCmdlet = GetAttributeValue(cmdletNode.ParentNode, "Cmdlet");

                Verb parentCmdletVerb = string.IsNullOrEmpty(parentCmdlet) ? Verb.None : GetCmdletVerb(parentCmdlet);
                string parentCmdletSubCmdLet = GetAttributeValue(cmdletNode.ParentNode, "SubCmdlet");

                string cmdletMo = cmdlet;
                string cmdletMoName = null;

                Verb cmdletVerb = GetCmdletVerb(cmdlet);
                if (null != parentCmdletMo)
                {
                    if (parentCmdletVerb == Verb.Add)
                    {
                        if (cmdletVerb == Verb.Add || cmdletVerb == Verb.Get)
                        {
                            cmdletMo = parentCmdletMo + " | " + FetchLastSubCmdlet(cmdlet);
                        }
                        else if (cmdletVerb == Verb.Set)
                        {
                            cmdletMo = parentCmdletMo + " | " + FetchGetSubCmdlet(cmdlet);
                        }
                    }
                    else if (null != parentCmdletSubCmdLet && cmdlet.Contains(parentCmdletSubCmdLet))
                    {
                        // Example: with parent SubCmdlet "Get-A -x 1 " and variable "$mo_1 ", the
                        // child line "Get-A -x 1 | Set-B -q v" becomes "$mo_1  | Set-B -q v".
                        cmdletMo = cmdlet.Replace(parentCmdletSubCmdLet, parentCmdletMo);
                    }
                }

                if (cmdletNode.HasChildNodes)
                {
                    // For a Set parent, its Get prefix (text before the last "| Set") becomes the
                    // SubCmdlet that children replace with its variable.
                    if (cmdletVerb == Verb.Set)
                    {
                        cmdlet = FetchSetSubCmdlet(cmdlet);
                    }
                    else if (cmdletVerb == Verb.Get)
                    {
                        // A Get parent is emitted only when some child's line contains its text,
                        // i.e. the variable would be used. Otherwise nothing is written, no
                        // variable is assigned, and the children keep their full pipelines.
                        bool hasSibling = false;

                        foreach (XmlNode childNode in cmdletNode)
                        {
                            string childCmdlet = GetAttributeValue(childNode, "Cmdlet");
                            if (!string.IsNullOrEmpty(childCmdlet) && childCmdlet.Contains(cmdlet))
                            {
                                hasSibling = true;
                                break;
                            }
                        }

                        if (!hasSibling)
                        {
                            return;
                        }
                    }
                    AddAttribute(cmdletNode, "SubCmdlet", cmdlet);
                }

                cmdletMoName = GetCmdletMo(cmdlet, cmdletVerb);
                AddAttribute(cmdletNode, "CmdletMoName", cmdletMoName);

                AddCmdletMessage(cmdletMoName, cmdletMo);
            }

            /// <summary>
            /// Takes the last pipeline segment and parses the text before its first '-' as a Verb
            /// name. Example: "Get-A | Set-B -p 1" gives " Set", which is parsed as Verb.Set.
            /// </summary>
            private Verb GetCmdletVerb(string cmdlet)
            {
                string[] cmds = cmdlet.Split('|');
                string verb = cmds[cmds.Length - 1].Split('-')[0];

                return (Verb)Enum.Parse(typeof(Verb), verb);
            }

            /// <summary>
            /// Nouns in nounList get a name-based variable; all others take "$mo_" plus the next
            /// counter value. Both include a trailing space, so lines read "$mo_3  = ...".
            /// </summary>
            private string GetCmdletMo(string cmdlet, Verb verb)
            {
                string cmdletMo = null;
                string noun = GetCmdletNoun(cmdlet, verb);

                if (nounList.Contains(noun))
                {
                    // Form the variable with noun name. Ex: $biosSettings
                    cmdletMo = noun.Substring(3);
                    cmdletMo = string.Format("${0} ", char.ToLowerInvariant(cmdletMo[0]) + cmdletMo.Substring(1));
                }
                else
                {
                    cmdletMo = string.Format("$mo_{0} ", ++cmdletCounter);
                }

                return cmdletMo;
            }

            /// <summary>
            /// Only Add, Set and Get yield a noun: the text between the first and second '-' of the
            /// last segment. Example: " Set-ImcBiosSettings -X 1" gives "ImcBiosSettings". Other
            /// verbs give null.
            /// </summary>
            private string GetCmdletNoun(string cmdlet, Verb verb)
            {
                if (verb == Verb.Add || verb == Verb.Set || verb == Verb.Get)
                {
                    string newCmdlet = FetchLastSubCmdlet(cmdlet);
                    string[] subCmd = newCmdlet.Split('-');

                    return subCmd[1].Trim();
                }

                return null;
            }

            /// <summary>
            /// Formats the assignment line and restores masked '|' characters in values just before
            /// output.
            /// </summary>
            private void AddCmdletMessage(string cmdletMo, string cmdlet)
            {
                string consoleMessage = string.Format("{0} = {1}", cmdletMo, cmdlet.Replace("_#PIPE#_", "|"));
                this.ConsoleMessageList.Add(new ConsoleCmdletMessage
                {
                    Message = consoleMessage
                });
            }

            // Returns true if cmdlet is "Get" cmdlet. Return value used to avoid extra clear cmdlet insertion.
            private bool IsReadOnlyCmdlet(string cmdlet)
            {
                // Only the verb of the last pipeline segment counts, compared case-insensitively:
                // "Get-A | Set-B" is not read-only, "Get-A -x 1" is. A null line also counts as
                // read-only.
                if (cmdlet != null)
                {
                    string[] cmds = cmdlet.Split('|');
                    string verb = cmds[cmds.Length - 1].Trim().Split('-')[0];

                    return verb.StartsWith("Get", StringComparison.OrdinalIgnoreCase);
                }

                return true;
            }

            /// <summary>
            /// Returns everything before the last "| Set", e.g. "Get-A -x 1 | Set-A -p v" gives
            /// "Get-A -x 1 ". A line without any '|' gives null.
            /// </summary>
            private string FetchSetSubCmdlet(string cmdlet)
            {
                string subCmdlet = null;

                if (null != cmdlet)
                {
                    string[] cmds = cmdlet.Split('|');
                    if (cmds.Length > 1)
                    {
                        subCmdlet = cmdlet.Substring(0, cmdlet.LastIndexOf("| Set"));
                    }
                }

                return subCmdlet;
            }

            /// <summary>
            /// Keeps the last two segments, e.g. "Get-A | Get-B | Set-B" gives " Get-B  |  Set-B".
            /// A single segment is returned as is.
            /// </summary>
            private string FetchGetSubCmdlet(string cmdlet)
            {
                string subCmdlet = cmdlet;
                string[] cmds = cmdlet.Split('|');
                {
                    if (cmds.Length > 1)
                    {
                        subCmdlet = cmds[cmds.Length - 2] + " | " + cmds[cmds.Length - 1];
                    }
                }

                return subCmdlet;
            }

            /// <summary>
            /// Returns the text after the last '|', leading space included, or the whole line when
            /// there is no pipe.
            /// </summary>
            private string FetchLastSubCmdlet(string cmdlet)
            {
                string[] cmds = cmdlet.Split('|');
                return cmds[cmds.Length - 1];
            }

            private void RemoveReadOnlyNode(XmlNode cmdletNode)
            {
                if (null == cmdletNode.Attributes["IsReadOnly"] && null != cmdletNode.Attributes["IsReadOnly"] && bool.Parse(cmdletNode.Attributes["IsReadOnly"].Value))
                {
                    cmdletNode.ParentNode.RemoveChild(cmdletNode);
                }
            }

            /// <summary>
            /// Builds the tree in arrival order. The first call creates the document and always
            /// appends to the root. Later elements with a non-empty dn go under the element of
            /// their parent dn when that dn was added earlier; otherwise they go to the root.
            /// Example: "sys/a" then "sys/a/b" nests b under a, while the reverse order leaves both
            /// at the top.
            /// </summary>
            internal void AddNode(string xmlString)
            {
                XmlNode node = null;
                if (xDocCmdlets == null)
                {
                    xDocCmdlets = new XmlDocument();
                    xDocCmdlets.LoadXml("<outConfig></outConfig>");
                    node = GetXmlNode(xmlString, node);
                    xDocCmdlets.DocumentElement.AppendChild(node);

                    string dn = node.Attributes["dn"].Value;
                    if (!mapDnNode.ContainsKey(dn))
                    {
                        mapDnNode.Add(dn, node.Name);
                    }
                    return;
                }

                node = GetXmlNode(xmlString, node);
                XmlAttribute dnAtt = node.Attributes["dn"];
                if (dnAtt != null && !string.IsNullOrEmpty(dnAtt.Value))
                {
                    string dn = dnAtt.Value;
                    // Math.Max covers a dn without '/', whose parent dn becomes "". A non-empty dn
                    // is never stored under "".
                    string parentDn = dn.Substring(0, Math.Max(0, dn.LastIndexOf('/')));
                    if (mapDnNode.ContainsKey(parentDn))
                    {
                        string parentNodeName = mapDnNode[parentDn];
                        XmlNode parentNode = xDocCmdlets.SelectSingleNode("//" + parentNodeName + "[@dn='" + parentDn + "']");
                        // A dn already mapped under a known parent is dropped, so piping the same
                        // object twice adds it once.
                        if (null != parentNode && !mapDnNode.ContainsKey(dn))
                        {
                            parentNode.AppendChild(node);
                            mapDnNode.Add(dn, node.Name);
                        }
                    }
                    else
                    {
                        xDocCmdlets.DocumentElement.AppendChild(node);
                        if (!mapDnNode.ContainsKey(dn))
                        {
                            mapDnNode.Add(dn, node.Name);
                        }
                    }
                }
            }

            /// <summary>
            /// Parses the first node of the string through this document, so the node can be
            /// appended to it. The incoming node argument is ignored. An empty childAction
            /// attribute is stripped so it does not become a parameter.
            /// </summary>
            private XmlNode GetXmlNode(string xmlString, XmlNode node)
            {
                using (XmlTextReader xr = new XmlTextReader(new StringReader(xmlString)))
                {
                    // With no resolver, external resources referenced by the XML are not fetched
                    // during reading.
                    xr.XmlResolver = null;
                    node = this.xDocCmdlets.ReadNode(xr);
                    if (node.Attributes != null)
                    {
                        XmlAttribute childAction = node.Attributes["childAction"];

                        if (childAction != null && string.IsNullOrEmpty(childAction.Value))
                        {
                            node.Attributes.Remove(childAction);
                        }
                    }
                }
                return node;
            }
        }

        /// <summary>
        /// Base console message class. All supported console type should be extending from the class.
        /// </summary>
        abstract class ConsoleMessage
        {
            /// <summary>
            /// Gets and sets console message.
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// Write message to screen or in file(indicated buffer).
            /// </summary>
            /// <param name="cmdlet">Curren PSCmdlet</param>
            public abstract void Write(PSCmdlet cmdlet);

            /// <summary>
            /// Write message to file or screen (if buffer is not provided)
            /// </summary>
            /// <param name="tw">Buffer to write message. If Buffer not provided than message will be written on screen from the method.</param>
            /// <param name="cmdlet">Current PSCmdlet</param>
            public virtual void Write(TextWriter tw, PSCmdlet cmdlet)
            {
                // A writer sends the plain text to the file; without one, the subclass decides how
                // it reaches the host.
                if (tw != null)
                {
                    tw.WriteLine(this.Message);
                }
                else
                {
                    this.Write(cmdlet);
                }
            }
        }

        /// <summary>
        /// Console cmdlet message class. 
        /// </summary>
        class ConsoleCmdletMessage : ConsoleMessage
        {
            /// <summary>
            /// Write cmdlet message to screen or in file.
            /// </summary>
            /// <param name="cmdlet">Current PS Cmdlet</param>
            public override void Write(PSCmdlet cmdlet)
            {
                // Written as pipeline output, so assignment lines are ordinary strings that can be
                // captured or redirected.
                cmdlet.WriteObject(this.Message);
            }
        }

        /// <summary>
        /// Console object message class. 
        /// </summary>
        class ConsoleObjectMessage : ConsoleMessage
        {
            /// <summary>
            /// Write natural object or string output to screen or in file.
            /// </summary>
            /// <param name="cmdlet">Current PS Cmdlet</param>
            public override void Write(PSCmdlet cmdlet)
            {
                cmdlet.WriteObject(this.Message);
            }
        }

        /// <summary>
        /// Console warning message class.
        /// </summary>
        class ConsoleWarningMessage : ConsoleMessage
        {
            /// <summary>
            /// Write warning string to screen or in file.
            /// </summary>
            /// <param name="cmdlet">Current PS Cmdlet</param>
            public override void Write(PSCmdlet cmdlet)
            {
                // Warnings are also output objects, not WriteWarning calls, so the "#INFO" lines
                // land in the script as comments.
                cmdlet.WriteObject(this.Message);
            }
        }

        /// <summary>
        /// Console verbose message class.
        /// </summary>
        class ConsoleVerboseMessage : ConsoleMessage
        {
            /// <summary>
            /// Write verbose message. 
            /// </summary>
            /// <param name="cmdlet">Current PS Cmdlet</param>
            public override void Write(PSCmdlet cmdlet)
            {
                // Shown only when verbose output is enabled, e.g. with -Verbose.
                cmdlet.WriteVerbose(this.Message);
            }
        }

        /// <summary>
        /// Cosole error message class.
        /// </summary>
        class ConsoleErrorMessage : ConsoleMessage
        {
            /// <summary>
            /// Gets and sets error record.
            /// </summary>
            public ErrorRecord Error { get; set; }

            /// <summary>
            /// Write error to the screen or in file
            /// </summary>
            /// <param name="cmdlet">Current PS Cmdlet</param>
            public override void Write(PSCmdlet cmdlet)
            {
                // A message without an error record writes nothing.
                if (this.Error != null)
                {
                    cmdlet.WriteError(this.Error);
                }
            }
        }

        /// <summary>
        /// Bit flags, so states combine, e.g. Created | Modified = 3, and Generic (32) marks a
        /// fallback to a ManagedObject cmdlet on top of the status.
        /// </summary>
        [Flags]
        protected enum ClassStatus
        {
            None =      0,
            Created =   1,
            Modified =  2,
            Deleted =   4,
            Removed =   8,
            CustomGet = 16,
            Generic =   32
        }

        /// <summary>
        /// AddForceParameter finds transaction blocks by searching lines for these texts, so the
        /// emitted lines and the search use the same constants.
        /// </summary>
        private const string START_TRANSACTION = "Start-ImcTransaction";
        private const string COMPLETE_TRANSACTION = "Complete-ImcTransaction -Force";
        private const string VERB = "ConvertTo";
        private const string NOUN = "ImcCmdlet";
        #region Parameter constants

        public const string PARAM_MANAGED_OBJECT = "ManagedObject";
        public const string PARAM_OUTPUT_PATH = "OutputPath";

        #endregion
        /// <summary>
        /// One converter per connection handle, so objects from different controllers produce
        /// separate scripts.
        /// </summary>
        private Dictionary<ImcHandle, CmdletConverter> handleCmdletConveterDict;
        private ManagedObject managedObject;
        private string outputPath;
        /// <summary>
        /// False for the first converter written, so an existing output file is overwritten;
        /// DumpXmlOnScreen then sets it so later converters append.
        /// </summary>
        private bool outputAppend;

        /// <summary>
        /// A fresh dictionary per pipeline run, so no objects carry over from an earlier
        /// invocation.
        /// </summary>
        protected override void BeginProcessing()
        {
            handleCmdletConveterDict = new Dictionary<ImcHandle, ConvertToImcCmdlet.CmdletConverter>();
            base.BeginProcessing();
        }

        protected override void ProcessRecord()
        {
            try
            {
                // Objects without a handle are skipped. Any failure is written as a
                // non-terminating error, and the remaining piped objects are still processed.
                ManagedObject localManagedObject = this.managedObject;
                if (null != localManagedObject)
                {
                    ImcHandle handle = localManagedObject.GetHandle();
                    if (null != handle)
                    {
                        if (!handleCmdletConveterDict.ContainsKey(handle))
                        {
                            handleCmdletConveterDict.Add(handle, new CmdletConverter());
                        }
                        // The object is serialized with WriteXmlOption.All and nested by dn in its
                        // handle's converter.
                        string xml = localManagedObject.ToXml(WriteXmlOption.All);
                        handleCmdletConveterDict[handle].AddNode(xml);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorRecord er = new ErrorRecord(ex, null, ErrorCategory.NotSpecified, null);
                WriteError(er);
            }
        }

        protected override void EndProcessing()
        {
            // Each handle's script is built and written in turn, in dictionary enumeration order.
            foreach (CmdletConverter converter in handleCmdletConveterDict.Values)
            {
                converter.ProcessXml();
                this.DumpXmlOnScreen(converter.ConsoleMessageList);
            }

            base.EndProcessing();
        }

        protected override void StopProcessing()
        {
            base.StopProcessing();
        }

        /// <summary>
        /// Verbose and error messages always go to the host. Warnings and cmdlet lines go to the
        /// file when OutputPath is set, each further controller's script appended to the first, and
        /// warnings are written only when at least one cmdlet was generated.
        /// </summary>
        private void DumpXmlOnScreen(List<ConsoleMessage> consoleMessageList)
        {
            List<ConsoleMessage> messageList;
            List<ConsoleMessage> cmdeltMesaageList;
            List<ConsoleMessage> tempMessageList;
            // Opened per converter with the current append flag; with no OutputPath the writer is
            // null and everything goes to the host.
            using (TextWriter tw = (this.outputPath == null ? null : new StreamWriter(outputPath, outputAppend)))
            {
                // Write console entries except Cmdlets without buffer.
                messageList = consoleMessageList.FindAll(x => x is ConsoleVerboseMessage || x is ConsoleErrorMessage);
                if (null != messageList)
                {
                    messageList.ForEach(x => x.Write(this));
                }

                // Write cmdlets with and without buffer
                cmdeltMesaageList = consoleMessageList.FindAll(x => x is ConsoleCmdletMessage);

                if (null != cmdeltMesaageList)
                {
                    // Warnings are written only when at least one cmdlet line exists, followed by
                    // a trailing blank line after the script.
                    if (cmdeltMesaageList.Count > 0)
                    {
                        // Write Warning messages (buffer if available)
                        tempMessageList = consoleMessageList.FindAll(x => x is ConsoleWarningMessage);
                        if (null != tempMessageList)
                        {
                            tempMessageList.ForEach(x => x.Write(tw, this));
                        }

                        cmdeltMesaageList.Add(new ConsoleCmdletMessage() { Message = string.Empty });
                    }
                    else
                    {
                        // With no lines, a single "No cmdlet generated." message is written, to
                        // the file when one is open.
                        cmdeltMesaageList.Add(new ConsoleCmdletMessage()
                        {
                            Message = string.Format("No cmdlet generated.{0}", Environment.NewLine)
                        });
                    }
                }

                // -Force is added to the lines before any are written.
                AddForceParameter(cmdeltMesaageList);

                // Write cmdlets (buffer if available)
                cmdeltMesaageList.ForEach(x => x.Write(tw, this));
            }
            outputAppend = true;
        }

        /// <summary>
        /// Appends " -Force" to Set and Clear lines outside transaction blocks. The Start line is
        /// checked before the flag is set, and lines up to the Complete line are left as they are.
        /// Example: "$a = Get-X | Set-X -p 1" gains -Force, but the same line between
        /// Start-ImcTransaction and Complete-ImcTransaction does not.
        /// </summary>
        private void AddForceParameter(List<ConsoleMessage> cmdletMessages)
        {
            bool insideTransaction = false;
            foreach (ConsoleMessage consoleMessage in cmdletMessages)
            {
                if (!insideTransaction)
                {
                    if (IsModifyCmdlet(consoleMessage.Message))
                    {
                        consoleMessage.Message += " -Force";
                    }
                }

                if (consoleMessage.Message.Contains(START_TRANSACTION))
                {
                    insideTransaction = true;
                }
                else if (consoleMessage.Message.Contains(COMPLETE_TRANSACTION))
                {
                    insideTransaction = false;
                }
            }
        }

        /// <summary>
        /// Looks only at the trimmed text after the last '|'. "$a = Get-X | Set-X" qualifies, and
        /// so does a pipe-free line containing "= Clear-Imc", as produced for queued clears.
        /// </summary>
        private bool IsModifyCmdlet(string cmdlet)
        {
            if (!string.IsNullOrEmpty(cmdlet))
            {
                String[] cmds = cmdlet.Split('|');
                String lastCmd = cmds[cmds.Length - 1].Trim();

                return lastCmd.StartsWith("Set", StringComparison.OrdinalIgnoreCase) || lastCmd.Contains("= Clear-Imc");
            }

            return false;
        }

        /// <summary>
        /// Bound per pipeline record; ProcessRecord reads it once for each piped object.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        public ManagedObject ManagedObject
        {
            get
            {
                return managedObject;
            }
            set
            {
                managedObject = value;
            }
        }

        [Parameter()]
        public string OutputPath
        {
            get
            {
                return outputPath;
            }
            set
            {
                // Resolved against the PowerShell session's current location, so relative paths
                // follow that location and not the process directory. An absolute value is kept by
                // Path.Combine.
                outputPath = Path.Combine(SessionState.Path.CurrentLocation.Path, value);
            }
        }
    }
}
