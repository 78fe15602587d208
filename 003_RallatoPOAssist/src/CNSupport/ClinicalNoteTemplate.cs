using Rallato.PORep.CNSupport;
using Rallato.Persist;
using System;
using System.Collections;
using Rallato.POAssist.POACollection;


namespace Rallato.POAssist.CNSupport
{
  #region InternalClassesToManageTemplatePromptAndCategoryLists
  
  /// <summary>
  /// Encapsulates a list ClinicalNoteTemplate Category objects
  /// Not accessible to external programmatic consumers
  /// 
  /// Implmented as a strongly typed collection source
  /// </summary>
  internal class CNCategoryArray: StronglyTypedBaseArrayClass, IComparer
  {
    /// <summary>
    /// will populate an array with all existing categories
    /// </summary>
    internal CNCategoryArray(CNTemplate [] existingTemplates):base (typeof(CNCategory))
    {
      // Every stored category is loaded, and each one takes the templates from the given array
      // whose CategoryId matches its Id.
      EntityCollection cats = CNCategoryRecord.LoadAllTemplateCategories();
      foreach(CNCategoryRecord record in cats)
      {
        m_array.Add(new CNCategory(record, existingTemplates));
      }
      // Sorted by Position, so index 0 is the first category shown and Count - 1 is the last.
      m_array.Sort(this);
    }

    #region IComparer Members

    /* implmentation of a comparable interface accepting two objects. will be used
     * to sort the list of categories according to their position property
     */

    public int Compare(object x, object y)
    {
      // Categories with equal Position compare as 0, so their relative order after a sort is not
      // fixed.
      if((x as CNCategory).Position == (y as CNCategory).Position)
        return 0; //objects of equal rank
      else if((x as CNCategory).Position < (y as CNCategory).Position)
        return -1;
      else
        return 1;
    }
    #endregion

    internal CNCategory [] ToArray()
    {
      return (CNCategory [])this.m_array.ToArray(typeof(CNCategory));
    }

    /// <summary>
    /// Call after any Position change or Add; index-based lookups and first/last checks assume
    /// Position order.
    /// </summary>
    public void Resort()
    {
      m_array.Sort(this);
    }

    /// <summary>
    /// Gets the last category's position. used when adding new categories to the end 
    /// of the list
    /// </summary>
    public short GetLastCategoryPosition()
    {
      // An empty list reports 0, so the first new category gets position 0 + 10 = 10.
      if(this.Count > 0)
      {
        // Re-sorts first so the last element is the one with the highest Position; positions {10,
        // 30, 20} return 30.
        Resort();
        return (m_array[Count - 1] as CNCategory).Position;
      }

      return 0;
    }

    /* once movement in the list has been performed it is common to re-space the template positions
     * in order to ensure proper ordering amongst the templates in the database. this function accomplishes
     * that task.
     */
    private void RegenerateTemplatePositions()
    {
      // Events are held back while positions are rewritten, so listeners see the queued changes
      // only once ResumeEvents runs.
      RallatoSysCache.ClinicalNoteTemplates.SuspendEvents();
      try
      {
        int nPos = CNTemplateArray.PLACEMENTSPACER; //this value is arbitrary
        foreach(CNTemplate cnt in m_array)
        {
          cnt.Position = (short)nPos;
          nPos += CNTemplateArray.PLACEMENTSPACER;
          cnt.DbUpdate();
        }
      }
      catch(Exception e)
      {
        Console.WriteLine("Error in generation of template positions" + e.Message);
      }
      RallatoSysCache.ClinicalNoteTemplates.ResumeEvents();
    }
  }

  /// <summary>
  /// Encapsulates a list ClinicalNoteTemplate Prompt objects
  /// Not accessible to external programmatic consumers
  /// 
  /// Implmented as a strongly typed collection source
  /// </summary>
  internal class CNPromptArray: StronglyTypedBaseArrayClass
  {
    /// <summary>
    /// Without populateWithAllRecords the array starts empty and is filled by the caller.
    /// </summary>
    internal CNPromptArray(bool populateWithAllRecords):base (typeof(CNPromptArray))
    {
      if(populateWithAllRecords)
      {
        EntityCollection cntp = CNPromptRecord.LoadAll();
        foreach(CNPromptRecord record in cntp)
        {
          m_array.Add(new CNPrompt(record));
        }
      }
    }

    internal CNPrompt [] ToArray()
    {
      return (CNPrompt [])this.m_array.ToArray(typeof(CNPrompt));
    }
  }

  /// <summary>
  /// Encapsulates a list ClinicalNoteTemplate Template objects
  /// Not accessible to external programmatic consumers
  /// 
  /// Implmented as a strongly typed collection source
  /// </summary>
  internal class CNTemplateArray: StronglyTypedBaseArrayClass, IComparer
  {
    //arbitrary number to seperate positions of templates in a ClinicalNoteTemplate
    internal const short PLACEMENTSPACER = 10;

    /// <summary>
    /// Without populateWithAllRecords the array starts empty, which is how per-category and search
    /// result lists are built.
    /// </summary>
    internal CNTemplateArray(bool populateWithAllRecords):base (typeof(CNTemplateRecord))
    {
      if(populateWithAllRecords)
      {
        EntityCollection cntp = CNTemplateRecord.LoadAll();
        foreach(CNTemplateRecord template in cntp)
        {
          m_array.Add(new CNTemplate(template));
        }
      }
      // Sorted by Position so that index order matches the order shown to the user.
      if(m_array.Count > 0)
        m_array.Sort(this);
    }

    internal CNTemplate [] ToArray()
    {
      return (CNTemplate [])this.m_array.ToArray(typeof(CNTemplate));
    }

    internal void Resort()
    {     
      m_array.Sort(this);
    }

    /* as items are moved within the tree owning objects have the opportunity to move
     * lines in the templates table so that the user friendly order is persisted to the
     * database
     */
    internal void RegenerateTemplatePositions()
    {
      // Each DbUpdate below raises its own change event; suspending collects them until
      // ResumeEvents.
      RallatoSysCache.ClinicalNoteTemplates.SuspendEvents();
      try
      {
        // Positions become 10, 20, 30, and so on, leaving nine free values between neighbours for
        // later inserts at Position + 1. Position is a short, so this spacing holds only while the
        // count times 10 stays within short.MaxValue.
        int nPos = CNTemplateArray.PLACEMENTSPACER; //this value is arbitrary
        foreach(CNTemplate cnt in m_array)
        {
          cnt.Position = (short)nPos;
          nPos += CNTemplateArray.PLACEMENTSPACER;
          cnt.DbUpdate();
        }
      }
      catch(Exception e)
      {
        // A failure here is only written to the console; positions already written stay, and
        // ResumeEvents still runs.
        Console.WriteLine("Error in generation of template positions" + e.Message);
      }
      RallatoSysCache.ClinicalNoteTemplates.ResumeEvents();
    }

    #region IComparer Members

    /* implmentation of a comparable interface accepting two objects. will be used
     * to sort the list of templates according to their position property
     */
    public int Compare(object x, object y)
    {
      // Orders templates by ascending Position.
      return (x as CNTemplate).Position.CompareTo((y as CNTemplate).Position);
    }
    #endregion
  }

  #endregion

  /// <summary>
  /// Cache and entry point for categories, templates and prompts. Each list loads on first read and
  /// stays until Clear or Refresh. DbAdd and DbDelete on the items keep these cached lists in step
  /// with the database.
  /// </summary>
  public class ClinicalNoteTemplates: IPOAssist, IPOAssistInfoChanging, IPOSuspendEnabled, IPOAssistInfoChanged
  {
    #region DataMemebers
    /// <summary>
    /// Built from Templates on first access to Categories, so the templates list is always loaded
    /// before the categories.
    /// </summary>
    CNCategoryArray m_templateCategories = null;
    CNTemplateArray m_templates = null;
    CNPromptArray m_prompts = null;
    
    /// <summary>
    /// Holds back InfoChanged notifications while suspended and replays them on resume.
    /// </summary>
    POEventSuspender m_suspender = null;
    #endregion

    #region Constructors
    internal ClinicalNoteTemplates(): base()
    {
      m_suspender = new POEventSuspender(this);
    }


    #endregion

    #region Category Methodsm/Properties/Events
    /// <summary>
    /// Retrieves an array of available categories
    /// </summary>
    /// 
    public CNCategory [] Categories
    {
      // Returns a copy, so sorting or editing the returned array does not reorder the cache.
      get
      {
        //lazy caching
        if(m_templateCategories == null)
          m_templateCategories = new CNCategoryArray(Templates);

        return m_templateCategories.ToArray();
      }
    }

    /// <summary>
    /// retrieves a reference to a category based upon its id. CNCategory's 
    /// inherit from POAssist's IPODatabaseAwareClass, so they may be deleted, 
    /// modified, and updated to conform to the application.
    /// </summary>
    /// <param name="categoryId"></param>
    /// <returns></returns>
    public CNCategory GetCategoryById(short categoryId)
    {
      // A linear search over the loaded categories that returns null when nothing matches. Reading
      // Categories here also loads the cache if it is empty.
      foreach(CNCategory cn in Categories)
        if(cn.Id == categoryId)
          return cn;

      return null;
    }

    /// <summary>
    /// Will create a new category with the given name. name argument must conform
    /// to the naming convention established at the POA Data Model level. 
    /// </summary>
    /// <param name="categoryName">valid name used as the description value</param>
    /// <returns>reference to the clinical note template category if successful. may be 
    /// null, indicating the operation cannot complete</returns>
    public CNCategory CreateNewCategory(string categoryName)
    {
      // m_templateCategories is read directly, so it is loaded here as Categories would load it.
      if(m_templateCategories == null)
        m_templateCategories = new CNCategoryArray(Templates);
      CNCategoryRecord record = new CNCategoryRecord();
      
      //set a few default properties and save it
      record.Position = (short)(m_templateCategories.GetLastCategoryPosition() + 10);
      // Trimmed so that names compare the same way as in CategoryNameExist.
      record.Description = categoryName.Trim();
      record.ImageIndex = -1;

      CNCategory retVal = new CNCategory(record);
      // DbAdd validates the category limit, saves the record, adds it to the cache and raises the
      // event; any result other than Success gives null.
      if(retVal.DbAdd().Result != EDBResult.Success)
        retVal = null;

      return retVal;

    }
    public bool CategoryNameExist(string name)
    {
      // The comparison ignores case and surrounding spaces, and reserved names always count as
      // taken.
      name = name.Trim();
      if(CNCategory.IsNameReserved(name))
        return true;

      foreach(CNCategory cn in this.Categories)
      {
        if(string.Compare(cn.Description, name, true) == 0)
          return true; //found
      }

      return false;
    }

    public int GetIndexOfCategory(CNCategory cnc)
    {
      // Uses the cached list directly; returns -1 if the category is not in it or is a different
      // instance.
      return m_templateCategories.IndexOf(cnc);
    }

    public bool IsFirstCategory(CNCategory cnc)
    {
      return GetIndexOfCategory(cnc) == 0;
    }
    public bool IsLastCategory(CNCategory cnc)
    {
      return GetIndexOfCategory(cnc) == (m_templateCategories.Count - 1);
    }

    /* Provides the ability to move a category up in the list. this will cause the position of the object and the object
     * above it to swap. the position of the target category is decremented by ten. the position of the target 
     * insert after is incremented by ten
     */
    public bool MoveCategoryUp(CNCategory moveMe)
    {
      bool retVal = false;
      int nPos = this.GetIndexOfCategory(moveMe);
      // nPos > 0 already excludes the first item, so a missing category (-1) and the first one
      // both return false.
      if(nPos > 0 && !IsFirstCategory(moveMe))
      {
        // Moving into first place means placing it before index 0; otherwise it is placed after
        // the item two above it.
        if(nPos == 1)
          retVal = this.MoveCategoryAfter(moveMe, null);
        else
          retVal = this.MoveCategoryAfter(moveMe, m_templateCategories[nPos - 2] as CNCategory);
      }
      return retVal;
    }

    public bool MoveCategoryDown(CNCategory moveMe)
    {
      bool retVal = false;
      int nPos = this.GetIndexOfCategory(moveMe);
      // A missing category (-1) or the last one is not moved.
      if(nPos >= 0 && !IsLastCategory(moveMe))
        retVal = this.MoveCategoryAfter(moveMe, m_templateCategories[nPos + 1] as CNCategory);

      return retVal;
    }

    /* this function applies the template to the position immediatly after the related template. requires the regeneration 
     * of all category positions in the event that there is insufficient space between the insert after category, and the subsequent one. 
     */

    public bool MoveCategoryAfter(CNCategory moveMe, CNCategory insertAfter)
    {
      bool bRetVal = false;
      
      // Holds back events during the move so that a repositioning pass and the final update reach
      // listeners together after ResumeEvents.
      SuspendEvents();
      try
      {
        //first aim, move it to the top of the list. if thats the case, we need to ensure that there is space for the template to reside
        //at the first position
        if(insertAfter == null)
        {
          // The new first item takes first Position - 1, so it needs room above zero; renumbering
          // makes the first position 10 and the mover gets 9.
          if((m_templateCategories[0] as CNCategory).Position <= 0)
            this.RegenerateCategoryPositions();

          moveMe.Position = (short)((m_templateCategories[0] as CNCategory).Position -1);
          bRetVal = (moveMe.DbUpdate().Result == EDBResult.Success);
        }
        else if(this.IsLastCategory(insertAfter))
        {
          // After the last item there is no upper neighbour, so a plain +10 step is enough.
          moveMe.Position = (short)(insertAfter.Position + 10);
          bRetVal = (moveMe.DbUpdate().Result == EDBResult.Success);
        }
        else
        {
          int nIndex = GetIndexOfCategory(insertAfter);

          //second aim, the category is to be inserted inside the categories array. requires the positions of remaining categories
          //is sufficient
          if(nIndex != -1)
          {
            //ensure that the target category is not the last one in the list AND that the current category is 
            //telescoping into the post processed catagory such that a conflict may occur if left unresolved 
            if( insertAfter.Position + 1 >= (m_templateCategories[nIndex + 1] as CNCategory).Position)
              this.RegenerateCategoryPositions();

            // Reads insertAfter.Position after any renumbering, so it uses the new spacing.
            moveMe.Position = (short)(insertAfter.Position + 1);
            bRetVal = (moveMe.DbUpdate().Result == EDBResult.Success);
          }
        }        
      }
      catch(Exception e)
      {
        Console.WriteLine("Error in MoveCategoryAfter: " + e.Message);
      }

      // Runs even when an exception was caught, so the cache order always reflects the Position
      // values after the move.
      m_templateCategories.Resort();
      ResumeEvents();
      return bRetVal;
    }

    /* once movement in the list has been performed it is common to re-space the category positions
     * in order to ensure proper ordering amongst the templates in the database. this function accomplishes
     * that task.
     */
    private void RegenerateCategoryPositions()
    {
      // Nested with MoveCategoryAfter's suspension; the events are released by the outermost
      // ResumeEvents.
      SuspendEvents();
      try
      {
        // Positions become 10, 20, 30, and so on, in the current list order, with each one saved
        // to the database.
        int nPos = 10; //this value is arbitrary
        foreach(CNCategory cn in m_templateCategories)
        {
          cn.Position = (short)nPos;
          nPos += 10;
          cn.DbUpdate();
        }
      }
      catch(Exception e)
      {
        Console.WriteLine("Error in generation of category positions" + e.Message);
      }
      this.ResumeEvents();
    }

    #endregion

    #region Template Methods/Properties/Events

    /// <summary>
    /// Retrieves an array of all the templates in the system. 
    /// 
    /// Note that this retrieves ALL templates from the database regardless of category
    /// </summary>
    /// 
    public CNTemplate [] Templates
    {
      get
      {
        //lazy cached
        if(m_templates == null)
          m_templates = new CNTemplateArray(true);

        // Returns a copy sorted by Position.
        return m_templates.ToArray();
      }
    }
    
    /// <summary>
    /// Provides a list of the templates that use the given prompt
    /// </summary>
    /// <param name="prompt"></param>
    /// <returns></returns>
    public CNTemplate [] FindTemplatesWithPrompt(CNPrompt prompt)
    {
      // Collects results from every category; a template is added once for each matching prompt it
      // contains, so duplicates are possible.
      CNTemplateArray results = new CNTemplateArray(false);
      foreach(CNCategory category in this.Categories)
      {
        foreach(CNTemplate template in category.FindTemplatesWithPrompt(prompt))
          results.Add(template);
      }

      return results.ToArray();
    }
   

    /// <summary>
    /// Creates a new template and associates it with a given category
    /// </summary>
    /// <param name="description">description value for the new template</param>
    /// <param name="categoryId">id associated to a category to associate it with</param>
    /// <returns>reference to a new template. will return null if the template fails
    /// to be added to the database</returns>
    public CNTemplate CreateNewTemplate(string description, short categoryId)
    {
      CNTemplate template = null;
      // If the category is not found, the template still gets that CategoryId and starts at
      // position 10.
      CNCategory category = GetCategoryById(categoryId);

      CNTemplateRecord record = new CNTemplateRecord();
      record.Description = description;
      record.CategoryId = categoryId;

      if(category != null)
        record.Position = (short)(category.GetLastTemplatePosition() + CNTemplateArray.PLACEMENTSPACER);
      else
        record.Position = CNTemplateArray.PLACEMENTSPACER;

      template = new CNTemplate(record);
      // DbAdd on the template decides success; any result other than Success gives null.
      if(template.DbAdd().Result != EDBResult.Success)
        template = null;

      return template;
    }
    #endregion

    #region Prompt Methods/Properties/Events

    
    /// <summary>
    /// Queries the database and assembles a list of available prompts to choose from
    /// for template construction
    /// </summary>
    public CNPrompt [] Prompts
    {
      get
      {
        // Loaded once, with every prompt record, and kept until Clear or Refresh.
        if(m_prompts == null)
          m_prompts = new CNPromptArray(true);

        return m_prompts.ToArray();
      }
    }

    /// <summary>
    /// finds the prompt associated to the given id. returns null if nothing exists
    /// </summary>
    /// <param name="promptId"></param>
    /// <returns></returns>
    public CNPrompt GetPromptById(int promptId)
    {
      foreach(CNPrompt cnp in Prompts)
        if(cnp.Id == promptId)
          return cnp;

      return null;
    }

    /// <summary>
    /// Used by the IDE to create new prompts
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public CNPrompt CreateNewPrompt(CNPromptRecord source)
    {
      //create the new prompt and if save is successful the database,
      //send it off to the caller, otherwise nulify the return value
      CNPrompt prompt = null;
      // The record is wrapped and then saved. DbAdd adds the prompt to the cache only on success,
      // and this method returns null on failure.
      prompt = new CNPrompt(source);
      if(prompt.DbAdd().Result != EDBResult.Success)
        prompt = null;


      return prompt;
    }

    /// <summary>
    /// Compares the given prompt name to the delivered prompts.
    /// can be used if namespace uniqueness is preferred/required.
    /// </summary>
    /// <param name="name">name to search for.
    /// </param>
    /// <returns>true if the name has been found, false otherwise</returns>
    public bool PromptNameExist(string name)
    {
      // Only the search name is trimmed, and the comparison ignores case.
      name = name.Trim();
      foreach(CNPrompt prompt in Prompts)
      {
        if(string.Compare(prompt.Description, name, true) == 0)
          return true; //found
      }

      return false;
    }



    /// <summary>
    /// These list helpers do nothing while the matching list is not loaded yet; the next full load
    /// reads the database anyway.
    /// </summary>
    internal void RemovePromptFromList(CNPrompt removeMe)
    {
      if(m_prompts != null)
        m_prompts.Remove(removeMe);
    }
    internal void AddPromptToList(CNPrompt addMe)
    {
      if(m_prompts != null)
        m_prompts.Add(addMe);
    }

    internal void RemoveTemplateFromList(CNTemplate removeMe)
    {
      if(m_templates != null)
        m_templates.Remove(removeMe);
    }

    internal void AddTemplateToList(CNTemplate addMe)
    {
      // Skips items already in the list, then re-sorts so that order stays by Position.
      if(m_templates != null && m_templates.Contains(addMe) == false)
      {
        m_templates.Add(addMe);
        m_templates.Resort();
      }
    }

    internal void AddCategoryToList(CNCategory addMe)
    {
      if(m_templateCategories != null && m_templateCategories.Contains(addMe) == false)
      {
        m_templateCategories.Add(addMe);
        m_templateCategories.Resort();
      }
    }

    internal void RemoveCategoryFromList(CNCategory removeMe)
    {
      if(m_templateCategories != null)
        m_templateCategories.Remove(removeMe);
    }

    #endregion

    #region IPOAssist

    public event InfoChanged InfoChangedEvent;
    public void OnInfoChanged(POAEventArgs e)
    {
      // With no subscribers the event is dropped, not cached, even while events are suspended.
      if(InfoChangedEvent != null)
      {
        //see if event notifications have been disabled. if they
        //have, cache event until ResumeEvents() is called, at which
        //point OnInfoChanged will be called again with the cached
        //event
        if(m_suspender.IsSupsended)
        {
          // The cached event is replayed through OnInfoChanged when ResumeEvents is called.
          m_suspender.CacheEvent(e);
          return;
        }

        InfoChangedEvent(this, e);
      }
    }

    /// <summary>
    /// Clears all cached data structures
    /// </summary>
    /// <param name="FireClearEvent"></param>
    public void Clear(bool FireClearEvent)
    {
      // Dropping the lists makes the next access reload from the database.
      m_templateCategories = null;
      m_templates = null;
      m_prompts = null;

      if(FireClearEvent)
        OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectCleared));
    }

    public void Refresh()
    {
      // Clears without the ObjectCleared event, so listeners receive only ObjectRefreshed.
      this.Clear(false);
      OnInfoChanged(new POAEventArgs(EInfoChangedReason.ObjectRefreshed));
    }

    #endregion

    #region IPOAssistInfoChanging Members

    public event CancelablePOAssistEventHandler InfoChangingEvent;

    public void OnInfoChanging(POAssistCancelEventArgs e)
    {
      // Listeners can set cancel flags on e; this method only forwards it.
      if(InfoChangingEvent!=null)
        InfoChangingEvent(this, e);
    }
    #endregion

    #region IPOSuspendEnabled Members

    public void SuspendEvents()
    {
      m_suspender.SuspendEvents();
    }

    public void ResumeEvents()
    {
      m_suspender.ResumeEvents();
    }
    #endregion  
  }

  #region CNCategory

  /// <summary>
  /// internal representation of a classification for clincial note templates. each template may
  /// only resize within one category, and categories much be unique
  /// 
  /// Each template returned by the  ClinicalNoteTemplates will inherit from IDatabaseAware to allow 
  /// for update/delete/read/add operations
  /// </summary>
  public class CNCategory : IDBAware
  {
    /// <summary>
    /// Checked on DbAdd against the count of cached categories.
    /// </summary>
    public const int MAX_ALLOWED_CATEGORIES = 255;
    
    #region Data Members
    CNTemplateArray m_templates = new CNTemplateArray(false);
    CNCategoryRecord m_category = null;
    #endregion

    #region Constructor

    internal CNCategory(CNCategoryRecord record, CNTemplate [] templates) : base()
    {
      m_category = record;

      // Keeps only the templates whose CategoryId equals this category's Id; the list order
      // follows the source array.
      foreach(CNTemplate template in templates)
      {
        if(template.CategoryId == m_category.Id)
          m_templates.Add(template);
      }
    }

    /// <summary>
    /// Starts with no templates; used for newly created categories.
    /// </summary>
    internal CNCategory(CNCategoryRecord record): base()
    {
      m_category = record;
    }
    #endregion

    #region Properties

    public short Id
    {
      get
      {
        return m_category.Id;
      }
    }

    public short ImageIndex
    {
      get
      {
        return m_category.ImageIndex;
      }
      set
      {
        m_category.ImageIndex = value;
      }
    }
    public short Position
    {
      get
      {
        return m_category.Position;
      }
      set
      {
        m_category.Position = value;
      }
    }

    public string Description
    {
      get
      {
        return m_category.Description;

      }
      set
      {
        m_category.Description = value;
      }
    }
    #endregion

    public override string ToString()
    {
      return Description;
    }

    /// <summary>
    /// give a name, it will determine if that name is a composite name of an area
    /// that will be thier in the heirarchy.
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    /// 

    private static readonly string [] RESERVED_CATEGORY_NAMES = {"Imported[Unresolved]", "New Installed Templates"};

    /// <summary>
    /// Compares without regard to case; CategoryNameExist treats these names as already taken.
    /// </summary>
    public static bool IsNameReserved(string s)
    {
      foreach (string category in RESERVED_CATEGORY_NAMES)
      {
        if (string.Compare(category, s, true) == 0)
          return true;
      }
      return false;
    }

    internal void RemoveTemplateFromList(CNTemplate removeMe)
    {
      m_templates.Remove(removeMe);
    }

    internal void AddTemplateToList(CNTemplate addMe)
    {
      if(m_templates.Contains(addMe) == false)
      {
        m_templates.Add(addMe);
        m_templates.Resort();
      }
    }

    public CNTemplate [] Templates
    {
      get
      {
        return m_templates.ToArray();
      }
    }

    /// <summary>
    /// Find a template within this category. returns -1 if not found
    /// </summary>
    /// <param name="cnt"></param>
    /// <returns></returns>
    internal int GetIndexOfTemplate(CNTemplate cnt)
    {
      return m_templates.IndexOf(cnt);
    }


    /// <summary>
    /// Compares against this category's own template list only.
    /// </summary>
    public bool Contians(CNTemplate cnt)
    {
      return m_templates.Contains(cnt);
    }

    public CNTemplate [] FindTemplatesWithPrompt(CNPrompt prompt)
    {
      CNTemplateArray retVal = new CNTemplateArray(false);
      foreach(CNTemplate template in m_templates)
      {
        foreach(CNPrompt searchPrompt in template.Prompts)
        {
          // A template that uses the prompt several times is added once for each use.
          if(searchPrompt.Id == prompt.Id)
            retVal.Add(template);
        }
      }
      return retVal.ToArray();
    }
   
    public bool IsFirstTemplate(CNTemplate cnt)
    {
      return GetIndexOfTemplate(cnt) == 0;
    }

    public bool IsLastTemplate(CNTemplate cnt)
    {     
      return GetIndexOfTemplate(cnt) == (m_templates.Count - 1);
    }

    /// <summary>
    /// Reads the last element, so it relies on m_templates being sorted by Position; an empty
    /// category gives 0.
    /// </summary>
    public short GetLastTemplatePosition()
    {
      short nRetVal = 0;
      if(m_templates.Count > 0)
      {
        nRetVal = ((CNTemplate)m_templates[m_templates.Count - 1]).Position;
      }
      return nRetVal;
    }

    /* Provides the ability to move a template up in the list. this will cause the position of the object and the object
     * above it to swap. the position of the target template is decremented by ten. the position of the target 
     * insert after is incremented by ten
     */
    public bool MoveTemplateUp(CNTemplate moveMe)
    {
      bool retVal = false;
      int nPos = this.GetIndexOfTemplate(moveMe);
      // nPos > 0 covers both a missing template (-1) and the first one.
      if(nPos > 0 && !IsFirstTemplate(moveMe))
      {
        if(nPos == 1)
          retVal = this.MoveTemplateAfter(moveMe, null);
        else
          retVal = this.MoveTemplateAfter(moveMe, m_templates[nPos - 2] as CNTemplate);
      }
      
      return retVal;
    }
    public bool MoveTemplateDown(CNTemplate moveMe)
    {
      bool retVal = false;
      int nPos = this.GetIndexOfTemplate(moveMe);
      if(nPos >= 0 && !IsLastTemplate(moveMe))
        retVal = this.MoveTemplateAfter(moveMe, m_templates[nPos + 1] as CNTemplate);

      return retVal;
    }

    /* this function applies the template to the position immediatly after the related template. requires the regeneration 
     * of all template positions in the event that there is insufficient space between the insert after template, and the subsequent one. 
     */

    public bool MoveTemplateAfter(CNTemplate moveMe, CNTemplate insertAfter)
    {
      bool bRetVal = false;
      
      // Uses the shared cache's suspension, because each DbUpdate raises its events through that
      // cache.
      RallatoSysCache.ClinicalNoteTemplates.SuspendEvents();
      try
      {
        //ensure the moving template is associated to the category this instance represents
        if(insertAfter != null && moveMe.CategoryId != insertAfter.CategoryId)
          moveMe.CategoryId = insertAfter.CategoryId;

        //first aim, move it to the top of the list. if thats the case, we need to ensure that there is space for the template to reside
        //at the first position
        if(insertAfter == null)
        {
          //This is a new situation. in a direct drag and drop situation, its posssibleto have an instance of this class with zero templates,
          //which would indicate an empty category. if the list is in that shape, dont perform the repositioning, just add it
          //and get out. if the template list is not zero, perform our normal operation
          if(m_templates.Count == 0)
          {
            // An empty category has no neighbours to position against, so the template is only
            // added to the list, with no database update.
            AddTemplateToList(moveMe);
            bRetVal = true;
          }
          else
          {         
            if((m_templates[0] as CNTemplate).Position <= 0)
              m_templates.RegenerateTemplatePositions();

            // The new first template gets the current first Position - 1, which places it before
            // index 0.
            moveMe.Position = (short)((m_templates[0] as CNTemplate).Position -1);
            bRetVal = (moveMe.DbUpdate().Result == EDBResult.Success);
          }
        }
        else if(this.IsLastTemplate(insertAfter))
        {
          // After the last template a +10 step is used, matching the spacing used by
          // CreateNewTemplate.
          moveMe.Position = (short)(insertAfter.Position + CNTemplateArray.PLACEMENTSPACER);
          bRetVal = (moveMe.DbUpdate().Result == EDBResult.Success);
        }
        else
        {
          int nIndex = GetIndexOfTemplate(insertAfter);

          //second aim, the template is to be inserted inside the templates array. requires the positions of remaining templates
          //is sufficient
          if(nIndex != -1)
          {
            //ensure that the target template is not the last one in the list AND that the current template is 
            //telescoping into the post processed catagory such that a conflict may occur if left unresolved 
            if( insertAfter.Position + 1 <= ((CNTemplate)m_templates[nIndex + 1]).Position)
              m_templates.RegenerateTemplatePositions();

            moveMe.Position = (short)(insertAfter.Position + 1);
            bRetVal = (moveMe.DbUpdate().Result == EDBResult.Success);
          }
        }        
      }
      catch(Exception e)
      {
        Console.WriteLine("Error in MoveTemplateAfter: " + e.Message);
      }

      // Re-sorted even after a caught exception, so list order follows the current Position
      // values.
      m_templates.Resort();
      RallatoSysCache.ClinicalNoteTemplates.ResumeEvents();
      return bRetVal;
    }
    #region EntityIDatabaseAware Members

    public DBOpResult DbAdd()
    {
      // The record is saved only if validation passes, and the cache and event are updated only
      // after a successful save.
      DBOpResult retVal = Validate(EValidationOperation.AddRecord);
      if(retVal.Result == EDBResult.Success)
      {
        if(m_category.Save() == true)
        {
          POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
            EPOAEventSpecifics.NewItemsAdded);
          e.ModifiedObjects = new object [1]{this};
          // Added to the cache before the event fires, so listeners already find the new category
          // in Categories.
          RallatoSysCache.ClinicalNoteTemplates.AddCategoryToList(this);

          RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(e); 
        }
        else
          retVal.Result = EDBResult.GenericOperationFailure;
      }

      return retVal;
    }

    public DBOpResult DbUpdate()
    {
      DBOpResult retVal = Validate(EValidationOperation.UpdateRecord);
      if(retVal.Result == EDBResult.Success)
      {
        if(m_category.Update() == true)
        {
          POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                                                    EPOAEventSpecifics.ExistingItemModified);
          e.ModifiedObjects = new object [1]{this};
          RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(e); 
        }
        else
          retVal.Result = EDBResult.GenericOperationFailure;
      }
      
      return retVal;
    }

    public DBOpResult DbDelete()
    {
      DBOpResult retVal = Validate(EValidationOperation.DeleteRecord);
      if(retVal.Result == EDBResult.Success)
      {
        if(m_category.Delete() == true)
        {
          POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                                                      EPOAEventSpecifics.ExistingItemRemoved);
          e.ModifiedObjects = new object [1]{this};

          // Removed from the cache before the event fires, so listeners no longer see it.
          RallatoSysCache.ClinicalNoteTemplates.RemoveCategoryFromList(this);
          RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(e); 
        }
        else
          retVal.Result = EDBResult.GenericOperationFailure;
      }
      return retVal;
    }

    public DBOpResult Validate(EValidationOperation eOperation)
    {
      DBOpResult retVal = new DBOpResult(EDBResult.Success);
      switch(eOperation)
      {
        case EValidationOperation.AddRecord:
          {
            // Counts the cached categories, which loads them if needed; an add is refused once 255
            // exist.
            if(RallatoSysCache.ClinicalNoteTemplates.Categories.Length >= CNCategory.MAX_ALLOWED_CATEGORIES)
            {
              retVal.Result = EDBResult.NoAdditionalRecordsMayBeAdded;
              retVal.AdditionalInfoText = "Only " + CNCategory.MAX_ALLOWED_CATEGORIES.ToString() + "categories are allowed.";
            }

          }
          break;
        case EValidationOperation.DeleteRecord:
          {
            // Only this instance's template list is checked; a category that still has templates
            // cannot be deleted.
            if(this.Templates.Length > 0)
            {
              retVal.Result = EDBResult.NotInValidStateForDeletion;
              retVal.AdditionalInfoText = "This category still contians templates, it may not be deleted";
            }
          }
          break;
      }
      return retVal;
    }

    public DBOpResult Reload()
    {
      throw(new NotImplementedException("Not yet implemented"));
    }
    #endregion
  }
  #endregion

  #region CNPrompt
  /// <summary>
  /// Specialized wrapper for the CNPromptRecord class that allows for more 
  /// succinct and safe manipulation of these prompts during runtime.
  /// </summary>
  public class CNPrompt : IDBAware
  {
    public const int MAX_ALLOWED_PROMPTS = 5000;
    #region Data Members

    string m_displayText;
    string m_previousDescription;
    CNPromptControl m_control;
    CNPromptRecord m_record;
    #endregion

    #region Constructors

    internal CNPrompt(CNPromptRecord ctpr): base()
    {
      // The control is created before parsing so that Parse can fill it from the record's XML.
      m_control    = new CNPromptControl();

      m_record = ctpr;
      XMLParseMonkey.Parse(this);
      // Records the starting name so that later renames can be compared against it.
      m_previousDescription = Description;
    }
    #endregion

    #region Properties

    public int Id
    {
      get
      {
        return m_record.Key;
      }
    }

    public short ImageIndex
    {
      get
      {
        return m_record.ImageIndex;
      }
    }

    /// <summary>
    /// Determines the name of the prompt the user will see during template
    /// configuration. NOTE that white spaces will be trimmed away to prevent
    /// empty leading and lagging space values
    /// 
    /// WARNING: Changing these values once templates have been developed WILL
    /// cause side effects
    /// </summary>
    public string Description
    {
      get
      {
        return m_record.Description;
      }
      set
      {
        // Trimmed before the comparison, so a value that differs only by surrounding spaces
        // changes nothing. Null input throws here.
        value = value.Trim();
        if(m_record.Description != value)
        {
          // Updated only on a real change, so it always holds the name in effect before the latest
          // rename.
          m_previousDescription = m_record.Description;
          m_record.Description = value;
        }
      }
    }

    public string PreviousDescription
    {
      get
      {
        return m_previousDescription;
      }
    }


    /// <summary>
    /// Determines the string that will be displayed on the clinical note
    /// during data entry
    /// </summary>
    public string DisplayText
    {
      get
      {
        return m_displayText;
      }
      set
      {
        // Ampersands are replaced on assignment; null input throws here.
        m_displayText = value.Replace("&", "and");
      }
    }
    
    public CNPromptControl PromptControl
    {
      get
      {
        return m_control;
      }
    }

    internal string PromptXML
    {
      get
      {
        return m_record.XMLText;
      }
      set
      {
        m_record.XMLText = value;
      }
    }
    #endregion

    #region IDBAware

    public DBOpResult DbAdd()
    {
      DBOpResult retVal = Validate(EValidationOperation.AddRecord);
      if(retVal.Result == EDBResult.Success)
      {
        // The XML is rebuilt from the current properties before every save, so changes made in
        // memory are written to the database.
        m_record.XMLText = XMLParseMonkey.GenerateXML(this);
        if(m_record.Save() == true)
        {
          POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                                                      EPOAEventSpecifics.NewItemsAdded);
          e.ModifiedObjects = new object [1]{this};
          RallatoSysCache.ClinicalNoteTemplates.AddPromptToList(this);

          RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(e); 
        }
        else
          retVal.Result = EDBResult.GenericOperationFailure;
      }

      return retVal;
    }

    public DBOpResult DbUpdate()
    {
      DBOpResult retVal = Validate(EValidationOperation.UpdateRecord);
      if(retVal.Result == EDBResult.Success)
      {
        m_record.XMLText = XMLParseMonkey.GenerateXML(this);
        if(m_record.Update() == true)
        {
          POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
            EPOAEventSpecifics.ExistingItemModified);
          e.ModifiedObjects = new object [1]{this};
          RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(e); 
        }
        else
          retVal.Result = EDBResult.GenericOperationFailure;
      }
      
      return retVal;
    }

    public DBOpResult DbDelete()
    {
      DBOpResult retVal = Validate(EValidationOperation.DeleteRecord);
      if(retVal.Result == EDBResult.Success)
      {
        if(m_record.Delete() == true)
        {
          POAEventArgs e = new POAEventArgs(EInfoChangedReason.SpecificDataModified,
                                                    EPOAEventSpecifics.ExistingItemRemoved);
          e.ModifiedObjects = new object [1]{this};

          RallatoSysCache.ClinicalNoteTemplates.RemovePromptFromList(this);
          RallatoSysCache.ClinicalNoteTemplates.OnInfoChanged(e); 
        }
        else
          retVal.Result = EDBResult.GenericOperationFailure;
      }
      return retVal;
    }

    public DBOpResult Validate(EValidationOperation eOperation)
    {
      DBOpResult retVal = new DBOpResult(EDBResult.Success);
      switch(eOperation)
      {
        case EValidationOperation.AddRecord:
          {
            // The prompt count comes from the cache, which loads it if needed; an add is refused
            // once 5000 exist.
            if(RallatoSysCache.ClinicalNoteTemplates.Prompts.Length >= CNPrompt.MAX_ALLOWED_PROMPTS)
            {
              retVal.Result = EDBResult.NoAdditionalRecordsMayBeAdded;
              retVal.AdditionalInfoText = "Only " + CNPrompt.MAX_ALLOWED_PROMPTS.ToString() + "Prompts are allowed.";
            }

          }
          break;
        case EValidationOperation.DeleteRecord:
          {
            //cant delete if there are templates that rely on this prompt
            if(RallatoSysCache.ClinicalNoteTemplates.FindTemplatesWithPrompt(this).Length > 0)
            {
              retVal.Result = EDBResult.NotInValidStateForDeletion;
              retVal.AdditionalInfoText = "This prompt is already in use in a template, it may not be deleted";
            }
          }
          break;
      }
      return retVal;
    }

    public DBOpResult Reload()
    {
      throw (new NotImplementedException("Reload has not yet been implemented"));
    }
    #endregion
  }
  #endregion

  #region CNPromptControl
  /// <summary>
  /// maintains information about the type of prompt control to use, including how 
  /// many options to dispplay with the control. NOTE this class does not use IDbAware because
  /// it is not direct depenency, its always (de)serialized inside the xmltext field of 
  /// CNPrompt.
  /// </summary>
  public class CNPromptControl
  {
    /// <summary>
    /// A single stored value equal to this marker means multi-select, not a real choice.
    /// </summary>
    public const string MULTISELECT_CONST = "~~MulitSel~~";
    /// <summary>
    /// A single stored value equal to this marker means the default is today's date.
    /// </summary>
    public const string DEFAULT_TO_TODAY = "~~Def2Today~~";

    private EPromptControlTypes m_eType = EPromptControlTypes.Undefined;
    private ArrayList m_choiceValues = new ArrayList();

    #region Properties
    public EPromptControlTypes Type
    {
      get
      {
        return m_eType;
      }
      set
      {
        m_eType = value;
      }
    }
    /// <summary>
    /// returns the default value when exactly one value is configured
    /// </summary>

    public string DefaultStringValue
    {
      get
      {
        // An empty list or several values both return an empty string.
        if(m_choiceValues.Count == 1)
          return (string)m_choiceValues[0];

        return "";
      }
    }
    public DateTime DefaultDateTime
    {
      get
      {
        // Today is used when the values are empty, hold several entries, hold the today marker, or
        // fail to parse.
        DateTime defVal = DateTime.Today;

        //check fore the default date constant, in the event it was specified
        if(m_choiceValues.Count == 1)
        {
          // Any other single value is parsed as a date; a parse failure keeps Today.
          if((string)m_choiceValues[0] != DEFAULT_TO_TODAY)

          {
            try
            {
              defVal = DateTime.Parse((string)m_choiceValues[0]);
            }
            catch{Console.WriteLine("Error Parsing defualt date.");}
          }
        }
        
        return defVal;
      }
    }

    public bool IsMultiSelect
    {
      get
      {
        if(m_choiceValues.Count == 1 && (string)m_choiceValues[0] == CNPromptControl.MULTISELECT_CONST)
          return true;

        return false;
      }
    }


    public string [] Values
    {
      get
      {
        return (string[])m_choiceValues.ToArray(typeof(string));
      }
      set
      {
        // Replaces all values. A null array leaves the list empty, and ampersands become "and".
        m_choiceValues.Clear();
        //adding values to the control. while we can, lets filter out undesirable
        //characters, should we find any. right now the ampersand
        //is not allowed in the tag names, and any existance of it
        //will sever the data extraction capabilities.

        if(value != null)
        {
          foreach(string s in value)
          {
            m_choiceValues.Add(s.Replace("&", "and"));
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Adds a value to the internal value list
    /// </summary>
    /// <param name="newValue"></param>
    public void AddValue(string newValue)
    {
      // Unlike the Values setter, this adds the value unchanged, without replacing ampersands.
      m_choiceValues.Add(newValue);
    }
  }
  #endregion
}
