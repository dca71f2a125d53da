using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using CS_Utility_Lib;

namespace KW_ConfigTools
{
  /// <summary>
  /// Data structure which represent an "managedDomain" XML file record
  /// </summary>
  class ACLDomain : ICloneable, IComparable, IComparable<ACLDomain>, IComparer,
                    IComparer<ACLDomain>, IEnumerator<ACLPage>, ICollection, ICollection<ACLPage>
  {
    #region Variables (Private)

    private string _domName; //< Managed domain name
    private ACLModes _pgMode; //< Page mode
    private List<ACLPage> _pgList; //< List of pages

    #endregion

    #region Properties (Publicc)

    /// <summary>
    /// Gets or sets the current managed domain name
    /// </summary>
    public string DomainName
    {
      get { return _domName; }
      set { _domName = value; }
    }

    /// <summary>
    /// Page access mode
    /// </summary>
    internal ACLModes PageMode
    {
      get { return _pgMode; }
      set { _pgMode = value; }
    }

    /// <summary>
    /// Gets the record from the given index
    /// </summary>
    /// <param name="index">Element location in the element collection</param>
    /// <returns>The record from the given index or null reference</returns>
    public ACLPage this[int index]
    {
      get
      {
        // An index outside 0..Count-1 throws from the list rather than returning null.
        return (_pgList[index]);
      }
    }

    /// <summary>
    /// Gets the record given the page name.
    /// </summary>
    /// <param name="pageName">The page name used to find the record.</param>
    /// <returns>The first record that matches the given name or null reference if no match is found.</returns>
    public ACLPage this[string pageName]
    {
      get
      {
        int i = IndexOf(pageName);
        // This returns the first match only when several pages share a name.
        return(i == -1) ? null :_pgList[i];
      }
    }

    #endregion

    #region Constructor (Public)

    /// <summary>
    /// Default constructor
    /// </summary>
    public ACLDomain()
    {
      // A new domain has no name and no restrictions until the caller sets them.
      _domName = null;
      _pgMode = ACLModes.NoRestrictions;
      _pgList = new List<ACLPage>();
    }

    #endregion

    #region Methods (Public)

    /// <summary>
    /// Add the give page to the current domain
    /// </summary>
    /// <param name="page">Data to add</param>
    public void Add(ACLPage page)
    {
      _pgList.Add(page);
    }

    /// <summary>
    /// Add this URL page into the current domain record.
    /// </summary>
    /// <param name="page">Page to add</param>
    public void Add(string page)
    {
      Add(new ACLPage(page));
    }

    /// <summary>
    /// Remove the record specified by the position in the collection
    /// </summary>
    /// <param name="index">Element location in the collection</param>
    public void RemoveAt(int index)
    {
      _pgList.RemoveAt(index);
    }

    /// <summary>
    /// Remove the first record referred to the given page name.
    /// </summary>
    /// <param name="pageName">The page name used to find the record for.</param>
    public void Remove(string pageName)
    {
      int i = IndexOf(pageName);
      // A missing name is ignored, so removal never throws for an unknown non-empty name.
      if (i < 0) return;
      RemoveAt(i);
    }

    /// <summary>
    /// Returns the index of the first occurrence of a page name in the List.
    /// </summary>
    /// <param name="pageName">The page name to find in the list.</param>
    /// <returns>
    /// The index of the first occurrence of page, if found; otherwise, -1.
    /// </returns>
    public int IndexOf(string pageName)
    {
      // A null or empty name throws here, so the string indexer and Remove(string) throw for it
      // too.
      if (string.IsNullOrEmpty(pageName))
        throw new ArgumentException("The specified page name cannot be null or empty.", 
          "pageName");

      for (int i = 0; i < _pgList.Count; i++ )
      {
        // The match ignores case and skips null pages and pages without a name.
        if (_pgList[i] != null && !string.IsNullOrEmpty(_pgList[i].PageName) &&
          string.Compare(_pgList[i].PageName, pageName, true) == 0) return(i);
      }

      return (-1);
    }

    /// <summary>
    /// Sorts the records.
    /// </summary>
    public void Sort()
    {
      // The order comes from ACLPage's own default comparison.
      _pgList.Sort();
    }

    /// <summary>
    /// Swap place of these two
    /// </summary>
    /// <param name="index1">First element location</param>
    /// <param name="index2">Second element location</param>
    public void Swap(int index1, int index2)
    {
      // Out-of-range indices or fewer than two pages leave the list unchanged without any error.
      if (_pgList.Count > 1 && _pgList.Count > index1 && index1 >= 0 &&
          _pgList.Count > index2 && index2 >= 0)
      {
        ACLPage ele1 = _pgList[index1];
        ACLPage ele2 = _pgList[index2];

        // The higher index is removed first so the lower index still points at its element.
        // Example: A,B,C,D with Swap(1,3) gives A,B,C, then A,C, then A,D,C, then A,D,C,B.
        if (index1 < index2)
        {
          _pgList.RemoveAt(index2);
          _pgList.RemoveAt(index1);
          _pgList.Insert(index1, ele2);
          _pgList.Insert(index2, ele1);
        }
        else if (index1 > index2)
        {
          // Mirror of the branch above, with index2 as the lower position.
          _pgList.RemoveAt(index1);
          _pgList.RemoveAt(index2);
          _pgList.Insert(index2, ele1);
          _pgList.Insert(index1, ele2);
        }
      }
    }

    /// <summary>
    /// Create a deep copy of ourselves.
    /// </summary>
    public ACLDomain Clone()
    {
      ACLDomain o = new ACLDomain();

      o._domName = _domName;
      o._pgMode = _pgMode;

      // Make deep copies
      foreach( ACLPage item in _pgList)
        o._pgList.Add( item.Clone() );

      return (o);
    }
    object ICloneable.Clone()
    {
      return Clone();
    }

    #endregion

    #region IComparable Interface Methods (Public)

    /// <summary>
    /// Compare the current record to the one given. It uses
    /// "AlphanumComparatorFast" class to compare the domain names in a natural
    /// order.
    /// </summary>
    /// <param name="obj">Second record to compare</param>
    /// <returns>See the IComparable interface doc</returns>
    int IComparable.CompareTo(object obj)
    {
      return (CompareTo(obj as ACLDomain));
    }
    public int CompareTo(ACLDomain other)
    {
      return (this as IComparer<ACLDomain>).Compare(this, other);
    }

    /// <summary>
    /// Compare the two records given. It uses
    /// "AlphanumComparatorFast" class to compare the domain names in a natural
    /// order.
    /// </summary>
    /// <param name="x">First record to compare</param>
    /// <param name="y">Second record to compare</param>
    /// <returns>See the IComparer interface doc</returns>
    int IComparer.Compare(object x, object y)
    {
      return ((this as IComparer<ACLDomain>).Compare(x as ACLDomain, y as ACLDomain));
    }
    int IComparer<ACLDomain>.Compare(ACLDomain x, ACLDomain y)
    {
      // Both records must be non-null. Through the object overloads, anything that is not an
      // ACLDomain arrives as null.
      return (AlphanumComparatorFast.Default.Compare(x.DomainName, y.DomainName));
    }

    #endregion

    #region IEnumerator Interface Methods (Public)

    object IEnumerator.Current
    {
      get { return ((IEnumerator<ACLPage>)this).Current; }
    }

    bool IEnumerator.MoveNext()
    {
      if (position < _pgList.Count)
        position++;

      return position < _pgList.Count;
    }

    /// <summary>
    /// Reset enumeration selection 
    /// </summary>
    void IEnumerator.Reset()
    {
      position = 0;
    }

    ACLPage IEnumerator<ACLPage>.Current
    {
      get { return _pgList[position]; }
    }

    #endregion

    #region IDisposable Interface Method (Public)

    ~ACLDomain()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      // The finalizer would only repeat the same flag update.
      GC.SuppressFinalize(this); // No need to finalized both
    }

    private bool disposed; // To detect redundant calls
    private int position; // Enumeration index

    // This code added to correctly implement the disposable pattern.
    private void Dispose(bool disposing)
    {
      // Dispose only records that it ran. There is nothing else to release.
      if (disposed) return;

      disposed = true;
    }

    #endregion

    #region IEnumerable Interface Methods (Public)

    IEnumerator IEnumerable.GetEnumerator()
    {
      return (this as IEnumerable<ACLPage>).GetEnumerator();
    }
    IEnumerator<ACLPage> IEnumerable<ACLPage>.GetEnumerator()
    {
      // This is the list's enumerator, so changing the pages during a foreach over this domain
      // throws.
      return (IEnumerator<ACLPage>)_pgList.GetEnumerator();
    }

    #endregion

    #region ICollection Interface Methods (Public)

    void ICollection.CopyTo(Array array, int index)
    {
      (this as ICollection<ACLPage>).CopyTo(array as ACLPage [], index);
    }

    int ICollection.Count { get { return Count; } }

    bool ICollection.IsSynchronized { get { return false; } }

    /// <summary>
    /// The domain itself is the lock object, and no member here takes the lock.
    /// </summary>
    object ICollection.SyncRoot { get { return this; } }

    #endregion

    #region ICollection<T> Interface Methods (Public)

    void ICollection<ACLPage>.Clear()
    {
      _pgList.Clear();
    }

    public bool Contains(ACLPage item)
    {
      // Matching uses ACLPage equality, not the page name.
      return _pgList.Contains(item);
    }

    void ICollection<ACLPage>.CopyTo(ACLPage[] array, int arrayIndex)
    {
      _pgList.CopyTo(array, arrayIndex);
    }

    public int Count { get { return(_pgList.Count); } }

    bool ICollection<ACLPage>.IsReadOnly { get { return(false); } }

    /// <summary>
    /// Unlike Remove(string), this removes by ACLPage equality and reports whether anything was
    /// removed.
    /// </summary>
    public bool Remove(ACLPage item)
    {
      return _pgList.Remove(item);
    }
    #endregion

  } // End of ACLDomain record structure class
} // End of namespace KW_ConfigTools
