/*
 * Holds vCard parts: two ArrayList-backed collections, one of DeliveryAddress and one of
 * TelephoneNumber, plus a TelephoneNumber that renders itself as a TEL line. Each collection can
 * be walked two ways. foreach uses a fresh list enumerator each time, while MoveNext, Reset and
 * Current move one cursor field stored in the collection, so every caller of those three shares
 * one position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace CS_Utility_Lib 
{
	#region Delivery Address Collection
	/// <summary>
	/// Collection of DeliveryAddress classes
	/// </summary>
	public class DeliveryAddressCollection : IEnumerable, IEnumerator
	{
		ArrayList _addresslist;

		/// <summary>
		/// Cursor for the collection's own IEnumerator members; -1 is before the first item, so
		/// MoveNext must run before Current.
		/// </summary>
		int _enumeratorposition = -1;

		/// <summary>
		/// Each call returns a fresh enumerator over the list, so repeated and nested foreach
		/// loops each start at the first entry.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _addresslist.GetEnumerator();
		}

		public bool MoveNext()
		{
			// The cursor keeps growing past the end; after the last item it equals Count, and
			// Current then throws ArgumentOutOfRangeException from ArrayList.
			_enumeratorposition++;
			if(_enumeratorposition < _addresslist.Count)
				return true;
			else
				return false;
		}

		public void Reset() 
		{ 
			_enumeratorposition = -1;
		}  

		public object Current
		{
			get{return _addresslist[_enumeratorposition];}
		}

		public CS_Utility_Lib.DeliveryAddress this[int index] 
		{
			get 
			{
				// Null entries, e.g. from Add(null), come back as null; other entries are cast to
				// DeliveryAddress.
				if(_addresslist[index] == null)
					return null;
				else
					return (DeliveryAddress)_addresslist[index]; 
			}

			set { _addresslist[index] = value; }
		}

		public int Count
		{
			get { return _addresslist.Count; }
		}
		
		public int Add(CS_Utility_Lib.DeliveryAddress newAddress)
		{
			// Returns the index the address was stored at, e.g. 0 for the first Add.
			return _addresslist.Add(newAddress);
		}

		public void RemoveAt(int index)
		{
			_addresslist.RemoveAt(index);
		}

		public void Insert(int index, DeliveryAddress newAddress)
		{
			_addresslist.Insert(index, newAddress);
		}

		public DeliveryAddressCollection()
		{
			_addresslist = new ArrayList();
		}
	}
	#endregion

	#region Telephone Number Collection
	/// <summary>
	/// Collection of TelephoneNumber classes
	/// </summary>
	public class TelephoneNumberCollection : IEnumerable, IEnumerator
	{
		ArrayList _phonelist;

		/// <summary>
		/// Same shared cursor as DeliveryAddressCollection, starting at -1.
		/// </summary>
		int _enumeratorposition = -1;

		/// <summary>
		/// Same as DeliveryAddressCollection: each call returns a fresh enumerator over the list.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _phonelist.GetEnumerator();
		}

		public bool MoveNext()
		{
			_enumeratorposition++;
			if(_enumeratorposition < _phonelist.Count)
				return true;
			else
				return false;
		}

		public void Reset() 
		{ 
			_enumeratorposition = -1;
		}  

		public object Current
		{
			get{return _phonelist[_enumeratorposition];}
		}

		public TelephoneNumber this[int index] 
		{
			get 
			{
				if(_phonelist[index] == null)
					return null;
				else
					return (TelephoneNumber)_phonelist[index]; 
			}

			set { _phonelist[index] = value; }
		}

		public int Count
		{
			get { return _phonelist.Count; }
		}

		public int Add(TelephoneNumber newNumber)
		{
			return _phonelist.Add(newNumber);
		}

		public void RemoveAt(int index)
		{
			_phonelist.RemoveAt(index);
		}

		public void Insert(int index, TelephoneNumber newNumber)
		{
			_phonelist.Insert(index, newNumber);
		}

		public TelephoneNumberCollection()
		{
			_phonelist = new ArrayList();
		}
	}
	#endregion

	#region Telephone Number
	/// <summary>
	/// Telephone number to add to VCard objects
	/// </summary>
	public class TelephoneNumber
	{
		string _phoneNumber;
		public TelephoneNumberType PhoneNumberType;

		public TelephoneNumber()
		{
		}

		public override string ToString()
		{
			StringBuilder temp = new StringBuilder();
			
            // For a type member named X and number 555-0100 this yields TEL;X:555-0100 plus CRLF;
            // an undefined type value gives an empty name because Enum.GetName returns null.
            temp.Append("TEL;" + System.Enum.GetName(typeof(TelephoneNumberType), PhoneNumberType) + ":");  
			temp.Append(_phoneNumber + "\r\n");

			return temp.ToString();
		}

		public string PhoneNumber
		{
			get{return _phoneNumber;}
			set{_phoneNumber = value;}
		}
	}
	#endregion
}
