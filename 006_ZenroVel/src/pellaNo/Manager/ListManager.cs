/*
 * Loads string lists from a JSON text asset whose top-level keys are file names and whose inner
 * keys are column names, and serves lookups, random picks and reflection-filled records from them.
 * Each list is keyed by the int gtHelpers.Hash of "file:column" and tagged with a category, the
 * hash of the column name alone. Init must succeed before any lookup, since only the loaders
 * create the dictionary. Init also registers OnLanguageChange, which rebuilds every list from the
 * same asset so that localized values follow the current language. GetRandomItem shares a
 * per-category anchor table so that lists with the same column name can return matching rows, and
 * the CSV method replaces single lists without localizing them.
 */
using System.Collections.Generic;
using System.Globalization;
using pellaNo.Collections;
using pellaNo.Objects;
using SimpleJSON;
using UnityEngine;

namespace pellaNo.Manager
{
  /// <summary>
  /// Holds one column of strings. Slots can be null when the source had a null element or a CSV
  /// gap.
  /// </summary>
  public class SList
  {
    public int name;
    public int category;
    public string[] items;
    public int numItems
    {
      get { return items != null ? items.Length : 0; }
    }
    /// <summary>
    /// Only the upper bound is checked here; past the end this throws a gtException carrying
    /// kIndexOutOfBounds.
    /// </summary>
    public string this[int index]
    {
      get
      {
        if (index >= numItems)
        {
          throw new gtException(string.Format("SList index out of bounds.  Name:{0}  len:{1}  idx:{2}", name, numItems, index), BlErrorCode.kIndexOutOfBounds);
        }
        return items[index];
      }
    }
    /// <summary>
    /// Returns null, rather than throwing, for any index outside 0..numItems-1.
    /// </summary>
    public string GetItemSafe(int index)
    {
      if (index < 0 || index >= numItems)
      {
        return null;
      }
      return items[index];
    }
  }
  /// <summary>
  /// Remembers which list last drew which index for a category, so a second list in that category
  /// can reuse the index.
  /// </summary>
  public class SListReferenceAnchor
  {
    public int anchorName;
    public int index;
  };
  public sealed class gtListManager
  {
    TextAsset loadedFile;
    int maxCategories;

    Dictionary<int, SList> lists;
    /// <summary>
    /// Keyed by category hash, holding at most one anchor per category. Init sizes it with
    /// maxCategories.
    /// </summary>
    gtHashTable<SListReferenceAnchor> lastCategoryRefAnchor;

    //easier access to lists.  this is preferred
    public SList this[int listName]
    {
      get { return GetList(listName); }
    }
    #region Defs And Ctors

    public gtListManager()
    { }

    #endregion  // Constructors

    #region Api

    /// <summary>
    /// Returns kBadData when no asset is found, and otherwise whatever LoadData returns. The
    /// language listener is registered only after a file has loaded.
    /// </summary>
    public BlErrorCode Init(string directory, string fileName, int maxCategories)
    {
      BlErrorCode result = BlErrorCode.kBadData;

      lastCategoryRefAnchor = new gtHashTable<SListReferenceAnchor>(maxCategories);

      // The asset bundle ("lists" bundle) is tried first, and only when both managers exist. The
      // resource directory is the fallback.
      if (gtGameManager.instance != null && StarAssetBundleManager.Instance != null)
      {
        loadedFile = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>("lists", fileName);
      }
      if (loadedFile == null)
      {
        result = gtFileManager.LoadTextFileFromResource(directory, fileName, out loadedFile);
      }
      if (loadedFile != null)
      {
        result = LoadData(loadedFile);

        gtLocalizationManager.AddLanguageChangeListener(OnLanguageChange);
      }

      return result;
    }

    /// <summary>
    /// Unregisters the listener so that a language change after teardown does not rebuild lists.
    /// </summary>
    public void Destroy()
    {
      gtLocalizationManager.RemoveLanguageChangeListener(OnLanguageChange);
      if (lists != null)
        lists.Clear();
      lists = null;
      loadedFile = null;
      lastCategoryRefAnchor = null;
    }

    /// <summary>
    /// A list with zero items is reported as null, so Find, ListExists and GetListSize treat it as
    /// missing.
    /// </summary>
    public SList GetList(int listName)
    {
      if (lists.ContainsKey(listName))
      {
        //don't return lists with no items
        var list = lists[listName];
        return list.numItems > 0 ? list : null;
      }
      return null;
    }

    /// <summary>
    /// Example: GetRecord&lt;Foo&gt;("Animals","id","lion") finds "lion" at index 2 of list
    /// "Animals:id", then sets each public field of a new Foo from item 2 of
    /// "Animals:&lt;fieldName&gt;". It returns default(T) when the row is absent or T has no public
    /// fields.
    /// </summary>
    public T GetRecord<T>(string filename, string keyColumnName, string rowName) where T : new()
    {
      //Find the row index
      int rowIndex = Find(string.Format("{0}:{1}", filename, keyColumnName), rowName);
      if (rowIndex == -1)
        return default(T);

      //Use reflection to get the class fields
      var classFields = typeof(T).GetFields();
      if (classFields.Length == 0)
        return default(T);

      //Loop through the fields, and fill each one from its column
      var classInstance = new T();
      foreach (var field in classFields)
      {
        string fieldName = field.Name;
        // Yields an empty string when the column list is missing or too short, and the check below
        // then skips that field.
        string fieldValue = GetItemAtIndex(string.Format("{0}:{1}", filename, fieldName), rowIndex);
        // Empty cells, values that fail to parse and field types not listed below all leave the
        // field at its default. Floats and doubles are parsed with the invariant culture.
        if (string.IsNullOrEmpty(fieldValue))
          continue;

        // A FormatException or OverflowException from a bad cell is swallowed, so one unreadable
        // cell does not stop the others from filling.
        try
        {
          if (field.FieldType == typeof(int))
            field.SetValue(classInstance, int.Parse(fieldValue));
          else if (field.FieldType == typeof(long))
            field.SetValue(classInstance, long.Parse(fieldValue));
          else if (field.FieldType == typeof(float))
            field.SetValue(classInstance, float.Parse(fieldValue, CultureInfo.InvariantCulture));
          else if (field.FieldType == typeof(double))
            field.SetValue(classInstance, double.Parse(fieldValue, CultureInfo.InvariantCulture));

          else if (field.FieldType == typeof(bool))
            field.SetValue(classInstance, bool.Parse(fieldValue));

          else if (field.FieldType == typeof(string))
            field.SetValue(classInstance, fieldValue);
        }
        catch
        {

        }
      }

      return classInstance;
    }

    /// <summary>
    /// Clears every category anchor, so the next GetRandomItem call in each category draws a fresh
    /// index.
    /// </summary>
    public void ClearLastCategoryTables()
    {
      lastCategoryRefAnchor.Clear();
    }

    /// <summary>
    /// Drops the lists but keeps loadedFile and the language listener, so a later language change
    /// rebuilds everything.
    /// </summary>
    public void Free()
    {
      lastCategoryRefAnchor.Clear();
      lists = null;
    }

    /// <summary>
    /// Linear scan that returns the first index whose item equals matchStr by string equality, or
    /// -1 when the list is missing, empty or lacks the value.
    /// </summary>
    public int Find(string name, string matchStr)
    {
      SList list = GetList(gtHelpers.Hash(name));
      if (list == null)
      {
        return -1;
      }

      for (int i = 0; i < list.numItems; ++i)
      {
        if (list[i] == matchStr)
        {
          return i;
        }
      }

      return -1;
    }

    public string GetItemAtIndex(string name, int index)
    {
      return GetItemAtIndex(gtHelpers.Hash(name), index);
    }

    public bool ListExists(int name)
    {
      SList list = GetList(name);
      return list == null ? false : true;
    }

    /// <summary>
    /// Gives an empty string for a missing list or an index past the end, but a null slot comes
    /// back as null.
    /// </summary>
    public string GetItemAtIndex(int name, int index)
    {
      SList list = GetList(name);
      if (list == null)
      {
        return string.Empty;
      }

      if (index >= list.numItems)
      {
        return string.Empty;
      }

      return list.items[index];
    }

    public int GetListSize(string name)
    {
      return GetListSize(gtHelpers.Hash(name));
    }

    public int GetListSize(int name)
    {
      SList list = GetList(name);

      if (list != null)
      {
        return list.numItems;
      }

      return 0;
    }

    public string GetRandomItem(string name)
    {
      return GetRandomItem(gtHelpers.Hash(name));
    }

    /// <summary>
    /// Reads the dictionary directly instead of through GetList, but still returns null for an
    /// empty or unknown list.
    /// </summary>
    public string GetRandomItem(int name)
    {
      if (lists.ContainsKey(name))
      {
        SList list = lists[name];
        if (list.numItems == 0)
        {
          return null;
        }

        int randIndex = gtHelpers.Random_NextInt(0, list.numItems);

        // Category 0 opts out of anchoring. Example: lists A and B share a category. A draws 3 and
        // stores the anchor (A,3). B then finds an anchor from another list, and since 3 <
        // B.numItems it returns B[3] and deletes the anchor. If A is drawn twice in a row instead,
        // the anchor is just updated with the new draw. If 3 is out of range for B, B's own draw
        // overwrites the anchor.
        if (list.category != 0)
        {
          SListReferenceAnchor anchor = lastCategoryRefAnchor[list.category];
          if (anchor != null && anchor.index < list.numItems && anchor.anchorName != name)
          {
            randIndex = anchor.index;
            lastCategoryRefAnchor.Remove(list.category);
          }
          else if (anchor != null)
          {
            anchor.anchorName = name;
            anchor.index = randIndex;
          }
          else
          {
            SListReferenceAnchor newAnchor = new SListReferenceAnchor();
            newAnchor.anchorName = name;
            newAnchor.index = randIndex;
            lastCategoryRefAnchor.Add(list.category, newAnchor);
          }
        }

        return list.items[randIndex];
      }

      return null;
    }

    #endregion  // Api

    #region Load

    /// <summary>
    /// Replaces the whole dictionary. Empty file objects and columns that are not non-empty arrays
    /// are skipped. Add throws if two file:column pairs hash to the same key. Once parsing
    /// completes, the result is kSuccess.
    /// </summary>
    BlErrorCode LoadData(TextAsset file)
    {
      JSONClass rowsClass = JSON.Parse(file.text).AsObject;

      lists = new Dictionary<int, SList>();

      //Get file contents
      // e.g. loadedFile =
      // {"KeyColumn": //filename
      //    {"audioKey":["africanWildlife4","africanWildlife3","africanWildlife1","africanWildlife2"]}
      // }
      foreach (KeyValuePair<string, JSONNode> row in rowsClass)
      {
        JSONClass rowsClass2 = row.Value.AsObject;
        if (rowsClass2.Count == 0)
        {
          continue;
        }

        //Get columns (headers)
        foreach (KeyValuePair<string, JSONNode> header in row.Value.AsObject)
        {
          int category = gtHelpers.Hash(header.Key);

          JSONArray elements = header.Value.AsArray;
          if (elements == null || elements.Count == 0)
          {
            continue;
          }
          SList list = new SList();
          list.name = gtHelpers.Hash(row.Key + ":" + header.Key);
          list.category = category;
          list.items = new string[elements.Count];

          //Fill values per row
          for (int i = 0; i < elements.Count; ++i)
          {
            // The slot stays null, so item positions still match the JSON array positions.
            if (elements[i] == null)
            {
              continue;
            }

            // Each element is localized when a localization manager exists, and is stored raw
            // otherwise.
            if (gtScriptableObject<gtLocalizationManager>.Exists())
            {
              list.items[i] = gtScriptableObject<gtLocalizationManager>.Instance.GetLocalizedString(elements[i]);
            }
            else
            {
              list.items[i] = elements[i];
            }
          }
          lists.Add(list.name, list);
        }
      }

      return BlErrorCode.kSuccess;
    }

    public void LoadDataOverwrite_CSVs()
    {
    }

    public void LoadDataOverwrite_CSV(string filenameBase, string fullFilename)
    {
    }

    /// <summary>
    /// Row 0 holds the headers, and each column becomes one list. Gaps between non-empty cells are
    /// kept as nulls, but trailing empty cells are dropped. Example: rows 1..4 holding
    /// "a","","b","" give r=1 with 0 pads, then "a", skipCount=1. At r=3 there is 3-1-1=1 pad, then
    /// "b". The result is [a,null,b].
    /// </summary>
    public void LoadDataOverwrite_CSV(string filenameBase, List<List<string>> csvRows)
    {
      if (csvRows == null)
        return;

      //For each column (categories)
      for (int c = 0; c < csvRows[0].Count; ++c)
      {
        SList list = new SList();
        var category = csvRows[0][c];
        list.name = gtHelpers.Hash(filenameBase + ":" + category);
        list.category = gtHelpers.Hash(category);

        //Create list.  **NOTE:  we do not localize
        int skipCount = 0;
        var itemList = new List<string>();
        for (int r = 1; r < csvRows.Count; ++r)
        {
          if (c < csvRows[r].Count && !string.IsNullOrEmpty(csvRows[r][c]))
          {
            for (var skip = 0; skip < r - skipCount - 1; ++skip)
              itemList.Add(null);
            itemList.Add(csvRows[r][c]);
            skipCount = r;
          }
        }
        // Assigning through the indexer replaces any existing list of that name and leaves the
        // others untouched. A column with no values becomes an empty list, which GetList then
        // reports as missing.
        list.items = itemList.ToArray();

        //If this list already exists, then overwrite it
        lists[gtHelpers.Hash(filenameBase + ":" + category)] = list;
      }
    }

    /// <summary>
    /// Rebuilds the entire dictionary from the given asset in the same way as LoadData. It does not
    /// change loadedFile, so a language change later reloads the asset chosen by Init.
    /// </summary>
    BlErrorCode LoadDataOverwrite(TextAsset file)
    {
      JSONClass rowsClass = JSON.Parse(file.text).AsObject;

      lists = new Dictionary<int, SList>();

      //Get file contents
      // e.g. loadedFile =
      // {"KeyColumn": //filename
      //    {"audioKey":["africanWildlife4","africanWildlife3","africanWildlife1","africanWildlife2"]}
      // }
      foreach (KeyValuePair<string, JSONNode> row in rowsClass)
      {
        JSONClass rowsClass2 = row.Value.AsObject;
        if (rowsClass2.Count == 0)
        {
          continue;
        }

        //Get columns (headers)
        foreach (KeyValuePair<string, JSONNode> header in row.Value.AsObject)
        {
          int category = gtHelpers.Hash(header.Key);

          JSONArray elements = header.Value.AsArray;
          if (elements == null || elements.Count == 0)
          {
            continue;
          }
          SList list = new SList();
          list.name = gtHelpers.Hash(row.Key + ":" + header.Key);
          list.category = category;
          list.items = new string[elements.Count];

          //Fill values per row
          for (int i = 0; i < elements.Count; ++i)
          {
            if (elements[i] == null)
            {
              continue;
            }

            if (gtScriptableObject<gtLocalizationManager>.Exists())
            {
              list.items[i] = gtScriptableObject<gtLocalizationManager>.Instance.GetLocalizedString(elements[i]);
            }
            else
            {
              list.items[i] = elements[i];
            }
          }
          lists.Add(list.name, list);
        }
      }

      return BlErrorCode.kSuccess;
    }

    /// <summary>
    /// Reparses the asset from Init with the current language. Anchors are kept, and lists replaced
    /// through the CSV method go back to their JSON values.
    /// </summary>
    void OnLanguageChange(gtEvent locEvent)
    {
      //Reload the lists after a language change occurs
      JSONClass rowsClass = JSON.Parse(loadedFile.text).AsObject;

      lists = new Dictionary<int, SList>();

      //Get file contents
      // e.g. loadedFile =
      // {"KeyColumn": //filename
      //    {"audioKey":["africanWildlife4","africanWildlife3","africanWildlife1","africanWildlife2"]}
      // }
      foreach (KeyValuePair<string, JSONNode> row in rowsClass)
      {
        JSONClass rowsClass2 = row.Value.AsObject;
        if (rowsClass2.Count == 0)
        {
          continue;
        }

        //Get columns (headers)
        foreach (KeyValuePair<string, JSONNode> header in row.Value.AsObject)
        {
          int category = gtHelpers.Hash(header.Key);

          JSONArray elements = header.Value.AsArray;
          if (elements == null || elements.Count == 0)
          {
            continue;
          }
          SList list = new SList();
          list.name = gtHelpers.Hash(row.Key + ":" + header.Key);
          list.category = category;
          list.items = new string[elements.Count];

          //Fill values per row
          for (int i = 0; i < elements.Count; ++i)
          {
            if (elements[i] == null)
            {
              continue;
            }

            if (gtScriptableObject<gtLocalizationManager>.Exists())
            {
              list.items[i] = gtScriptableObject<gtLocalizationManager>.Instance.GetLocalizedString(elements[i]);
            }
            else
            {
              list.items[i] = elements[i];
            }
          }
          lists.Add(list.name, list);
        }
      }
    }

    #endregion  // Load

  }  // gtListManager
}
