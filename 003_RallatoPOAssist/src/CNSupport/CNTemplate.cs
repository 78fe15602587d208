/*
 * Holds one clinical note template over its database record. It lazily parses the record's XML
 * into raw text and a prompt list, and writes both back into that XML when the template is saved.
 * Raw text marks each prompt as ~Id~; DisplayText swaps these markers for ~Description~ labels,
 * and RegenerateRawText reverses the swap after editing. XMLParseMonkey both writes and reads the
 * XML: writing encodes attribute values, and reading goes through a DataSet and decodes them.
 * Template parsing resolves prompt ids through RallatoSysCache.ClinicalNoteTemplates, and add,
 * update, delete and reload keep that cache's template and category lists in step and raise its
 * change event.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;

using Rallato.Persist;
using Rallato.PORep.CNSupport;

namespace Rallato.POAssist.CNSupport
{
    /// <summary>
    /// A clinical note template. Its raw text and its prompt list are parsed from,
    /// and stored back as, the template XML.
    /// </summary>
    public class CNTemplate : IDBAware
    {
        /// <summary>
        /// Add validation refuses a new template once the cache holds this many; with 5000
        /// templates cached, Templates.Length &gt;= 5000 and the add fails.
        /// </summary>
        public const int MAX_ALLOWED_TEMPLATES = 5000;
        /// <summary>
        /// Upper bound, in characters, for the generated template XML; DbAdd and DbUpdate reject
        /// anything longer before they touch the record.
        /// </summary>
        public const int MAX_XML_LENGTH = 3999;
        /// <summary>
        /// Backing record; Id, CategoryId, ImageIndex, Position, Description and the template XML
        /// all read and write through it.
        /// </summary>
        private CNTemplateRecord                m_clinicalTemplateRecord;
        /// <summary>
        /// Null means not parsed yet; RawText parses TemplateXML on first read, and Reload sets it
        /// back to null.
        /// </summary>
        private string                                  m_rawText = null;
        /// <summary>
        /// Null means not parsed yet; Prompts parses on first read, and the parser fills the list
        /// through AppendPromptToPrompList.
        /// </summary>
        private CNPromptArray                     m_promptsList = null;

        /// <summary>
        /// Wraps an existing record, and nothing is parsed until RawText or Prompts is first read.
        /// </summary>
        internal CNTemplate(CNTemplateRecord cntr)
        {
            m_clinicalTemplateRecord = cntr;
        }

        /// <summary>
        /// The prompt list is built by the parser from the template XML
        /// </summary>
        public CNPrompt[] Prompts
        {
            get
            {
                // The template parse also overwrites RawText with the stored text and appends each
                // resolved prompt to this list.
                if (m_promptsList == null) XMLParseMonkey.Parse(this);
                // If parsing failed or the XML holds no prompts, the list starts empty, so it is
                // not parsed again over a newer RawText.
                if (null == m_promptsList) m_promptsList = new CNPromptArray(false);
                return m_promptsList.ToArray();
            }
            set
            {
                // The list is replaced and the change event raised only when the new prompts
                // differ by count or by Id at some position. Current Ids [3, 7] set to [3, 7] do
                // nothing, while [7, 3] or [3] replace the list.
                bool FireEvent = false;
                if (m_promptsList == null) m_promptsList = new CNPromptArray(false);

                // A null value always counts as a change and leaves the list empty.
                if ((value != null) && (m_promptsList.Count == value.Length))
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        if (((CNPrompt)(m_promptsList[i])).Id != value[i].Id)
                        {
                            FireEvent = true;
                            break;
                        }
                    }
                }
                else
                {
                    FireEvent = true;
                }
                if (FireEvent)
                {
                    m_promptsList.Clear();
                    if (value != null)
                    {
                        foreach (CNPrompt p in value)
                        {
                            m_promptsList.Add(p);
                        }
                    }
                    // The event goes to the template cache with this template as the modified
                    // object; the XML is rebuilt from the list only in DbAdd or DbUpdate.
                    POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                    args.ModifiedObjects = new object[1] { this };
                    RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                }
            }
        }

        /// <summary>
        /// Appends without any duplicate check and without raising an event; the template parser
        /// uses it to build the list one Id at a time.
        /// </summary>
        public void AppendPromptToPrompList(CNPrompt cnp)
        {
            if (m_promptsList == null) m_promptsList = new CNPromptArray(false);
            m_promptsList.Add(cnp);
        }

        /// <summary>
        /// This property is used for display only and is not persisted to the database.
        /// The display text may be recreated by the system based on the raw text, the ids in the prompts
        /// and the TemplateXML.
        /// It returns the DisplayText based upon the RawText and the Values found in the Prompts
        /// </summary>
        public string DisplayText
        {
            get
            {
                // Each prompt's ~Id~ marker becomes its ~Description~ label. Raw text "Pain at
                // ~12~" with prompt 12 described as SITE gives "Pain at ~SITE~".
                string lcl = RawText;
                foreach (CNPrompt p in this.Prompts)
                {
                    lcl = lcl.Replace(GeneratePromptIdLabel(p), GeneratePromptLabel(p));
                }
                return lcl;
            }
        }

        /// <summary>
        /// Used soley for index purposes by UI net objects
        /// </summary>
        /// <param name="findMe">What prompt to find in the list</param>
        /// <returns>true/false</returns>
        public bool ContiansPrompt(CNPrompt findMe)
        {
            // Prompts parses the XML first when the list was never built.
            return Array.IndexOf(Prompts, findMe) >= 0;
        }

        /// <summary>
        /// Create a label for a displayable prompt based on the prompts description
        /// i.e. ~DESCRIPTION~
        /// </summary>
        /// <param name="prompt">what prompt to work on</param>
        /// <returns>display text version of the prompt</returns>
        public static string GeneratePromptLabel(CNPrompt prompt)
        {
            // Uses the same tilde form as the Id marker, so RegenerateRawText can map a label back
            // to its Id.
            return String.Format("~{0}~", prompt.Description);
        }

        /// <summary>
        /// Create an id label for a displayable prompt based on the Id of the prompt
        /// i.e. ~ID~
        /// Used when converting Display Text to RawText for DB Storage
        /// </summary>
        /// <param name="prompt">what prompt to work on</param>
        /// <returns>string representation of the id of the prompt</returns>
        private static string GeneratePromptIdLabel(CNPrompt prompt)
        {
            return String.Format("~{0}~", prompt.Id);
        }

        /// <summary>
        /// Create a label for a displayable prompt based on the previousText in the prompt
        /// i.e. ~PREVIOUS_DESCRIPTION~
        /// Used to find out if a prompt has an previous value that we want to offer for copy to current.
        /// </summary>
        /// <param name="prompt">what prompt to work on</param>
        /// <returns>display text version of the previous prompt</returns>
        public static string GeneratePreviousPrompLabel(CNPrompt prompt)
        {
            // A null PreviousDescription formats as empty, giving "~~".
            return String.Format("~{0}~", prompt.PreviousDescription);
        }


        /// <summary>
        /// ToString()
        /// Returns DisplayText
        /// </summary>
        public override string ToString()
        {
            // Whatever shows the template by ToString sees its DisplayText, so this call can
            // trigger the lazy XML parse.
            return DisplayText;
        }

        /// <summary>
        /// Looks up the category object that this belongs to
        /// </summary>
        public CNCategory Category
        {
            get
            {
                // Resolved through the cache on every read; other code in this class null-checks
                // the same lookup when the id has no category.
                return RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(CategoryId);
            }
        }

        /// <summary>
        /// This method replaces the prompt values in the display text with the
        /// Prompt class ids embedded within ~~.
        /// </summary>
        /// <param name="displayText">the display text to scan for Prompt Values</param>
        public void RegenerateRawText(string displayText)
        {
            // Prompts is read before RawText is set, so a first parse cannot overwrite the new
            // text with the stored one.
            CNPrompt[] prompts = this.Prompts;
            RawText = displayText;
            // Each ~Description~ label in the edited text becomes that prompt's ~Id~ marker,
            // turning "Pain at ~SITE~" back into "Pain at ~12~". Prompts are processed in list
            // order, so when two prompts share a description, every matching label takes the first
            // prompt's Id.
            foreach (CNPrompt p in prompts)
            {
                RawText = RawText.Replace(GeneratePromptLabel(p), GeneratePromptIdLabel(p));
            }
        }

        /// <summary>
        /// Text with ~Id~ markers, as stored inside the template XML; the setter only updates the
        /// cached value, and the XML follows at the next DbAdd or DbUpdate.
        /// </summary>
        internal string RawText
        {
            get
            {
                // A first read parses the whole template, which also appends the parsed prompts to
                // the prompt list.
                if (m_rawText == null)
                    XMLParseMonkey.Parse(this);
                return m_rawText;
            }
            set
            {
                m_rawText = value;
            }
        }

        /// <summary>
        /// The serialized form the parser reads; DbAdd and DbUpdate overwrite it with XML generated
        /// from RawText and Prompts.
        /// </summary>
        internal string TemplateXML
        {
            get
            {
                return m_clinicalTemplateRecord.XMLText;
            }
            set
            {
                m_clinicalTemplateRecord.XMLText = value;
            }
        }

        /// <summary>
        /// The key into the entity
        /// </summary>
        public int Id
        {
            get
            {
                return m_clinicalTemplateRecord.Key;
            }
        }

        public short CategoryId
        {
            get
            {
                return m_clinicalTemplateRecord.CategoryId;
            }
            set
            {
                // Setting the same id does nothing. Otherwise the template first leaves the old
                // category's list; the record change, the new category's list and the change event
                // follow only when the new id resolves to a category, and if it does not, only a
                // console message is written.
                if (m_clinicalTemplateRecord.CategoryId != value)
                {
                    CNCategory oldCat = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(m_clinicalTemplateRecord.CategoryId);
                    if (oldCat != null)
                    {
                        oldCat.RemoveTemplateFromList(this);
                    }
                    CNCategory newCat = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(value);
                    if (newCat != null)
                    {
                        newCat.AddTemplateToList(this);
                        m_clinicalTemplateRecord.CategoryId = value;

                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        args.ModifiedObjects = new object[1] { this };
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {
                        Console.WriteLine("You couldn't change the categoryId becuase the category you tried to change to doesn't exist");
                    }
                }
            }
        }

        /// <summary>
        /// ImageIndex, Position and Description write straight to the record and raise no change
        /// event.
        /// </summary>
        public short ImageIndex
        {
            get
            {
                return m_clinicalTemplateRecord.ImageIndex;
            }
            set
            {
                m_clinicalTemplateRecord.ImageIndex = value;
            }
        }

        public short Position
        {
            get
            {
                return m_clinicalTemplateRecord.Position;
            }
            set
            {
                m_clinicalTemplateRecord.Position = value;
            }
        }

        /// <summary>
        /// The description of the template
        /// </summary>
        public string Description
        {
            get
            {
                return m_clinicalTemplateRecord.Description;
            }
            set
            {
                m_clinicalTemplateRecord.Description = value;
            }
        }

        #region IDBAware
        /// <summary>
        /// *********** IDBAware Compliance
        /// </summary>
        public DBOpResult DbAdd()
        {
            // Only the count check of an add can fail validation; the length check then runs on
            // freshly generated XML before anything is saved.
            DBOpResult result = Validate(EValidationOperation.AddRecord);
            if (result.Result == EDBResult.Success)
            {
                // go handle the xml monkeying
                string xmlText = XMLParseMonkey.GenerateXML(this);
                // XML that is too long leaves the record unsaved and the caches untouched.
                if (xmlText.Length > MAX_XML_LENGTH)
                {
                    result.Result = EDBResult.DataLenghtExceededAllowed;
                }
                else
                {
                    m_clinicalTemplateRecord.XMLText = XMLParseMonkey.GenerateXML(this);
                    // After a successful save, the template joins the cache's template list and
                    // its category's list, and then NewItemsAdded is raised.
                    if (m_clinicalTemplateRecord.Save())
                    {
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.NewItemsAdded);
                        args.ModifiedObjects = new object[1] { this };

                        RallatoSysCache.ClinicalNoteTemplates.AddTemplateToList(this);
                        CNCategory cat = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(CategoryId);
                        if (cat != null)
                        {
                            cat.AddTemplateToList(this);
                        }
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            return result;
        }

        public DBOpResult DbUpdate()
        {
            // Validation of an update always returns Success.
            DBOpResult result = Validate(EValidationOperation.UpdateRecord);
            if (result.Result == EDBResult.Success)
            {
                string xmlText = XMLParseMonkey.GenerateXML(this);
                if (xmlText.Length > MAX_XML_LENGTH)
                {
                    // Reload discards in-memory edits: it loads the record again and clears the
                    // cached raw text and prompts, so the object matches the database again.
                    Reload();
                    result.Result = EDBResult.DataLenghtExceededAllowed;
                }
                else
                {
                    m_clinicalTemplateRecord.XMLText = xmlText;
                    if (m_clinicalTemplateRecord.Update())
                    {
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        args.ModifiedObjects = new object[1] { this };
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {
                        // A failed update is rolled back the same way, through Reload.
                        Reload();
                        result.Result = EDBResult.GenericOperationFailure;
                    }
                }
            }
            return result;
        }

        public DBOpResult DbDelete()
        {
            DBOpResult result = Validate(EValidationOperation.DeleteRecord);
            if (result.Result == EDBResult.Success)
            {
                // Only a successful delete removes the template from the cache and from its
                // category list and raises ExistingItemRemoved.
                if (m_clinicalTemplateRecord.Delete())
                {
                    POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemRemoved);
                    args.ModifiedObjects = new object[1] { this };

                    RallatoSysCache.ClinicalNoteTemplates.RemoveTemplateFromList(this);
                    CNCategory cat = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(CategoryId);
                    if (cat != null)
                    {
                        cat.RemoveTemplateFromList(this);
                    }
                    RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                }
                else
                {
                    result.Result = EDBResult.GenericOperationFailure;
                }
            }
            return result;
        }

        public DBOpResult Validate(EValidationOperation eOperation)
        {
            DBOpResult myResult = new DBOpResult(EDBResult.Success);
            // Only AddRecord has a rule; update, delete, reload and any other operation return
            // Success.
            switch (eOperation)
            {
                case EValidationOperation.AddRecord:
                    if (RallatoSysCache.ClinicalNoteTemplates.Templates.Length >= MAX_ALLOWED_TEMPLATES)
                    {
                        myResult.Result = EDBResult.NoAdditionalRecordsMayBeAdded;
                        myResult.AdditionalInfoText = "Only " + MAX_ALLOWED_TEMPLATES + "Prompts are allowed.";
                    }
                    break;
            }
            return myResult;
        }

        public DBOpResult Reload()
        {
            // Validating a reload always succeeds, so the try block always runs.
            DBOpResult result = Validate(EValidationOperation.ReloadRecord);
            if (result.Result == EDBResult.Success)
            {
                try
                {
                    // A successful load resets the raw text and the prompt list so the reloaded
                    // XML is parsed again when either is next read.
                    if (m_clinicalTemplateRecord.Load(m_clinicalTemplateRecord.Key))
                    {
                        m_rawText = null;
                        m_promptsList = null;
                        POAEventArgs args = new POAEventArgs(EInfoChangedReason.SpecificDataModified, EPOAEventSpecifics.ExistingItemModified);
                        args.ModifiedObjects = new object[1] { this };
                        RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(args);
                    }
                    else
                    {

                        // When the record cannot be loaded, the template is taken out of the cache
                        // and its category list, while the cached text and prompts stay as they
                        // were.
                        RallatoSysCache.ClinicalNoteTemplates.RemoveTemplateFromList(this);
                        CNCategory cat = RallatoSysCache.ClinicalNoteTemplates.GetCategoryById(CategoryId);
                        if (cat != null)
                        {
                            cat.RemoveTemplateFromList(this);
                        }
                        result.Result = EDBResult.GenericOperationFailure;
                        Console.WriteLine("Unable to reload Clinicial Note Template #" + this.Id);
                    }
                }
                catch (Exception e)
                {
                    // An exception leaves the lists unchanged and puts its message in the result.
                    result.Result = EDBResult.GenericOperationFailure;
                    result.AdditionalInfoText = e.Message;
                    Console.WriteLine("Error Refreshing Clinicial Note Template : " + e.Message);
                }
            }
            return result;
        }
        #endregion
    }

    /// <summary>
    /// This class contains the logic for parsing xml raw fields
    /// </summary>
    internal sealed class XMLParseMonkey
    {
        /// <summary>
        /// Element names shared by the writer and the reader; a template is written as
        /// &lt;NTEMPL&gt;&lt;TEXT VALUE="raw"/&gt;&lt;PROMPT&gt;&lt;I
        /// VALUE="12"/&gt;...&lt;/PROMPT&gt;&lt;/NTEMPL&gt;.
        /// </summary>
        private const string TEMPLATE_TAG = "NTEMPL";
        private const string PROMPT_TAG = "PROMPT";
        private const string VALUE_TAG = "VALUE";
        private const string TEXT_TAG = "TEXT";
        private const string CONTROL_TAG = "CTL";
        private const string ITEM_TAG = "I";
        #region Construction & Destruction
        private XMLParseMonkey() {}
        #endregion

        #region Generates XML
        /// <summary>
        /// Dispatches on the runtime type; anything other than a prompt or a template yields an
        /// empty string.
        /// </summary>
        public static string GenerateXML(object generateSource)
        {
            string returnString = "";
            if (generateSource is CNPrompt)
            {
                returnString = GeneratePromptXML((CNPrompt)generateSource);
            }
            if (generateSource is CNTemplate)
            {
                returnString = GenerateTemplateXML((CNTemplate)generateSource);
            }
            return returnString;
        }

        private static string GeneratePromptXML(CNPrompt source)
        {
            string xmlMessage = "";
            string valueContents = "";
            foreach (string s in source.PromptControl.Values)
            {
                valueContents += GenerateXMLTag(ITEM_TAG, s, null);
            }
            string controlTag = GenerateXMLTag(CONTROL_TAG, ((short)source.PromptControl.Type).ToString(), null);
            string innerXML = GenerateXMLTag(TEXT_TAG, source.DisplayText,null) + controlTag + valueContents;

            xmlMessage = GenerateXMLTag(PROMPT_TAG, "", innerXML);

            return xmlMessage;
        }

        /// <summary>
        /// Writes the raw text and the prompt Ids, not the prompts themselves; reading RawText and
        /// Prompts here parses the stored XML first if needed. With no prompts, the list is written
        /// as &lt;PROMPT/&gt;.
        /// </summary>
        private static string GenerateTemplateXML(CNTemplate source)
        {
            string xmlMessage = "";
            string textTag = GenerateXMLTag(TEXT_TAG, source.RawText,null);
            string prompts = "";
            foreach (CNPrompt p in source.Prompts)
            {
                prompts += GenerateXMLTag(ITEM_TAG, p.Id.ToString(), null);
            }
            string promptTag = GenerateXMLTag(PROMPT_TAG, null, prompts);
            string innerXML = textTag + promptTag;

            xmlMessage = GenerateXMLTag(TEMPLATE_TAG, "", innerXML);
            return xmlMessage;
        }

        /// <summary>
        /// The value and the inner XML are trimmed. A blank value omits the VALUE attribute and
        /// blank inner XML makes the element self-closing, so (TEXT, "", null) gives &lt;TEXT/&gt;.
        /// </summary>
        private static string GenerateXMLTag(string Tag, string valueString, string innerXML)
        {
            string returnString = "";
            if (valueString == null || valueString.Trim().Length == 0)
            {
                if (innerXML == null || innerXML.Trim().Length == 0)
                    returnString = String.Format("<{0}/>", Tag);
                else
                    returnString = String.Format("<{0}>{1}</{0}>", Tag, innerXML.Trim());
            }
            else
            {
                // EncodeNmToken turns characters not allowed in a name token, such as quotes or
                // angle brackets, into _xHHHH_ escapes, so the value can sit inside a
                // double-quoted attribute.
                string replaceString = XmlConvert.EncodeNmToken(valueString.Trim());
                // Spaces are put back as plain spaces after encoding; the parser decodes each
                // value it reads.
                replaceString = replaceString.Replace("_x0020_", " ");
                if (innerXML == null || innerXML.Trim().Length == 0)
                    returnString = String.Format("<{0} {1}=\"{2}\" />", Tag, VALUE_TAG, replaceString.ToString());
                else
                    returnString = String.Format("<{0} {1}=\"{2}\">{3}</{0}>", Tag, VALUE_TAG, replaceString.ToString(),innerXML.Trim());
            }
            return returnString;
        }

        #endregion

        #region Parsing XML

        /// <summary>
        /// A DOCTYPE in the input makes reading throw, and no external resource is resolved.
        /// </summary>
        private static XmlReader CreateSafeReader(TextReader reader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(reader, settings);
        }

        /// <summary>
        /// Any exception is swallowed and written to the console, so the target can be left partly
        /// filled, for example with raw text set but only the prompts before a bad Id appended.
        /// </summary>
        internal static void Parse(object parseSource)
        {
            try
            {
                if (parseSource is CNTemplate)
                {
                    ParseTemplateXML((CNTemplate)parseSource);
                }
                else if (parseSource is CNPrompt)
                {
                    ParsePromptXML((CNPrompt)parseSource);
                }
                else
                {
                    Console.WriteLine("Unexpected type passed into parse monkey, parse skipped.");
                }
            }
            catch { Console.WriteLine("Error contents not parsiable"); }
        }

        internal static void ParsePromptXML(CNPrompt parseSource)
        {
            // Each value read is decoded, turning the _xHHHH_ escapes from GenerateXMLTag back
            // into characters.
            string xml = parseSource.PromptXML;
            StringReader reader = new StringReader(xml);
            // ReadXml infers one table per element name, with the VALUE attribute as a column; the
            // lookups below address those tables by tag name.
            DataSet ds = new DataSet();
            ds.ReadXml(CreateSafeReader(reader));
            if (ds.Tables != null)
            {
                // handle the text tag
                parseSource.DisplayText = GetTextTagValue(ds);
                    // handle the <CTL>
                if (ds.Tables.Contains(CONTROL_TAG) && ds.Tables[CONTROL_TAG].Columns.Contains(VALUE_TAG) && ds.Tables[CONTROL_TAG].Rows.Count > 0)
                {
                    // Only the first CTL row counts, and its value is not decoded; a value that is
                    // not a number throws and ends the parse in Parse's catch.
                    parseSource.PromptControl.Type = (EPromptControlTypes)Convert.ToInt16(ds.Tables[CONTROL_TAG].Rows[0][VALUE_TAG].ToString());
                }

                // handle item tags
                if (ds.Tables.Contains(ITEM_TAG) && ds.Tables[ITEM_TAG].Columns.Contains(VALUE_TAG) && ds.Tables[ITEM_TAG].Rows.Count > 0)
                {
                    foreach (DataRow r in ds.Tables[ITEM_TAG].Rows)
                    {
                        // Rows without a VALUE attribute are skipped, and each decoded value is
                        // appended to the control's existing values.
                        if (!r.IsNull(VALUE_TAG))
                        {
                            parseSource.PromptControl.AddValue(XmlConvert.DecodeName(r[VALUE_TAG].ToString()));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when there is no TEXT element or it has no VALUE, as with the
        /// &lt;TEXT/&gt; written for blank text.
        /// </summary>
        private static string GetTextTagValue(DataSet ds)
        {
            string returnValue = "";
            if (ds.Tables.Contains(TEXT_TAG) && ds.Tables[TEXT_TAG].Columns.Contains(VALUE_TAG) && ds.Tables[TEXT_TAG].Rows.Count > 0)
            {
                returnValue = XmlConvert.DecodeName(ds.Tables[TEXT_TAG].Rows[0][VALUE_TAG].ToString());
            }
            return returnValue;
        }

        private static void ParseTemplateXML(CNTemplate parseSource)
        {
            // Runs when RawText or the prompt list is null; RawText is overwritten with the stored
            // text, and prompts are appended to the list rather than replacing it.
            string xml = parseSource.TemplateXML;
            StringReader reader = new StringReader(xml);
            DataSet ds = new DataSet();
            ds.ReadXml(CreateSafeReader(reader));
            if (ds.Tables != null)
            {
                // handle the text tag
                parseSource.RawText = GetTextTagValue(ds);
                // handle item tags
                if (ds.Tables.Contains(PROMPT_TAG) && ds.Tables.Contains(ITEM_TAG) && ds.Tables[ITEM_TAG].Columns.Contains(VALUE_TAG) && ds.Tables[ITEM_TAG].Rows.Count > 0)
                {
                    foreach (DataRow r in ds.Tables[ITEM_TAG].Rows)
                    {
                        if (!r.IsNull(VALUE_TAG))
                        {
                            // Ids must be integers, or Convert.ToInt32 throws and Parse's catch
                            // ends the parse.
                            int id = Convert.ToInt32(r[VALUE_TAG].ToString());
                            CNPrompt prompt = RallatoSysCache.ClinicalNoteTemplates.GetPromptById(id);
                            // Ids unknown to the cache are skipped, so the list can hold fewer
                            // prompts than the stored XML.
                            if (prompt != null)
                            {
                                parseSource.AppendPromptToPrompList(prompt);
                            }
                            else
                            {
                                Console.WriteLine("Prompt not found");
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
