using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;

namespace KW_ConfigTools {
  class KWConfigException : Exception {
    internal KWConfigException(string message)
      : base(message) {
    }
  }

  /// <summary>Sets the text that appears for a specified DormeRo device subtype.</summary> 
  [System.AttributeUsageAttribute(System.AttributeTargets.Field, AllowMultiple = true)]
  class DeviceSubTypeAttribute: Attribute, IComparable<DeviceSubTypeAttribute> {
    //Fields
    private int _value;
    private string _name;
    private Guid _guid;

    // This can be used to explicitly declare the value of the enumeration member: 
    public DeviceSubTypeAttribute(int value): this(null, value) {}
    public DeviceSubTypeAttribute(string name, int value) {
      // A fresh Guid per instance gives each attribute a distinct TypeId, which is what lets
      // several subtypes on one field be kept apart.
      _guid = Guid.NewGuid();
      _value = value;
      // A null or empty name falls back to the number, so (null, 3) shows as "3".
      _name = string.IsNullOrEmpty(name)
        ? value.ToString()
        : name;
    }

    // Read-only properties
    public int Value {
      get {return _value;}
    }
    public string Name {
      get {return _name;}
    }

    //Gets the sorted subtypes declared on an enum member.
    public static DeviceSubTypeAttribute[] GetSubTypes(Enum value) {
      Type type = value.GetType();
      // The field is found by the member's name, so a combined flags value or an undefined number
      // has no matching field.
      FieldInfo fi = type.GetField(value.ToString());
      object[] arryAttributes = fi.GetCustomAttributes(typeof(DeviceSubTypeAttribute), false);
      // The cast works because GetCustomAttributes returns an array typed to the requested
      // attribute type; with no attributes it is an empty array.
      DeviceSubTypeAttribute[] subTypes = arryAttributes as DeviceSubTypeAttribute[];
      // Sorts by Value, then Name, through CompareTo below.
      Array.Sort(subTypes);
      return subTypes;
    }

    public override string ToString() {return _name;}
    
    
    //Must override TypeId in order to support multiple attributes of the same type
    public override object TypeId {get {return _guid;}}

    // so we can use Array.Sort on an array of DeviceSubTypeAttribute
    public int CompareTo(DeviceSubTypeAttribute dsta) {
      int result;
      result = Value.CompareTo(dsta.Value);
      if(result != 0) //if the value are already different
        return result;
      return Name.CompareTo(dsta.Name);
    }

    public class DeviceSubTypeComparer: System.Collections.Generic.IComparer<DeviceSubTypeAttribute> {
      bool _namePriority, _reverse;
      
      //PARAMETERS- namePriority- should we do sorting by the Name as the first 
      //sort creterion, or by value? (default is compare by value)
      //reverseOrder- should we sort from high to low? (default is low to high)
      public DeviceSubTypeComparer(bool NamePriority, bool ReverseOrder) {
        _namePriority = NamePriority;
        _reverse = ReverseOrder;
      }
      public int Compare(DeviceSubTypeAttribute x, DeviceSubTypeAttribute y) {
        int result;

        // Value-first in either direction reuses CompareTo; reversing just swaps the operands.
        if(!_namePriority && !_reverse)
          return x.CompareTo(y);

        if(!_namePriority && _reverse)
          return y.CompareTo(x);

        // Name-first order, with Value breaking ties between equal names.
        if(_namePriority && !_reverse) {
          result = x.Name.CompareTo(y.Name);
          if(result != 0)
            return result;
          return x.Value.CompareTo(y.Value); ;
        }

        //last option: (_namePriority && _reverse)
        result = y.Name.CompareTo(x.Name);
        if(result != 0)
          return result;
        return y.Value.CompareTo(x.Value);
      }
    }
  }


  class KWComboBoxItem {
    String _name;
    object _value;

    public string Name {get {return _name;}}
    public object Value {get {return _value;}}

    /// <summary>
    /// With only a name, the item's value is the name string itself.
    /// </summary>
    public KWComboBoxItem(string name): this(name, name) {}
    public KWComboBoxItem(string name, object value) {
      _name = name;
      _value = value;
    }

    public override string ToString() {return _name;} //For .Net 2.0/3.0 control data binding
  }

  [AttributeUsage(System.AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
  class AutoLoadAttribute: Attribute {
    public bool ShouldAutoLoad {get; set;}

    public AutoLoadAttribute() {
      ShouldAutoLoad = true;
    }
  }



  #region svc "Client and Host"
  //This class is both the named-pipe service host and the factory for its clients;
  //another instance of this program connects as a client when the two need to communicate.
  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
  class XmlLoaderSvc: IXMLLoaderSvc {
    private ServiceHost _host;

    internal XmlLoaderSvc() {
      // Passing this instance makes the host a singleton, which matches
      // InstanceContextMode.Single.
      _host = new ServiceHost(this, ServiceUri);
      // Host and client must both use NetNamedPipeBinding at ServiceUri or the client cannot
      // connect.
      _host.AddServiceEndpoint(typeof(IXMLLoaderSvc), new NetNamedPipeBinding(), ServiceUri);
      _host.Open();
    }

    internal void Close() {
      _host.Close();
    }

    internal static IXMLLoaderSvc GetClient() {
      EndpointAddress endpointAddr = new EndpointAddress(ServiceUri);
      IXMLLoaderSvc svc = ChannelFactory<IXMLLoaderSvc>.CreateChannel(new NetNamedPipeBinding(), endpointAddr);
      ((IContextChannel)svc).OperationTimeout = TimeSpan.FromMinutes(5);
      return svc;
    }

    //Pre: The service started up and listened, and some other instance of this program is connected to us (as a client)
    public void LoadXml(string xmlPath) {
      // Calls that arrive before the main form exists are dropped.
      if(SubMain.Main_Form == null)
        return;
      SubMain.Main_Form.BeginInvoke( //Our service thread is not a UI thread, so use BeginInvoke w/ a delegate instead of just Invoke
        (MethodInvoker)delegate {
          try {
            DialogResult RESULT = DialogResult.None;
            // save current settings
            SubMain.Settings.Save_Form_Data(SubMain.Main_Form.CurrPanel, null);
            if(SubMain.Dirty_Config)
              RESULT = System.Windows.Forms.MessageBox.Show("Your configuration has changed.\r\nWould you like to continue loading\r\n" +
                "the new configuration anyway?", "Config Changed",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            // Loading goes ahead when nothing changed or the user chose Yes; No leaves the current
            // settings in place.
            if(!SubMain.Dirty_Config || RESULT == DialogResult.Yes) {
              // load new settings
              SubMain.Settings.Load_Settings(false, xmlPath, true, null);
              SubMain.last_xml_file = xmlPath;
              SubMain.settings_loaded = true;
              SubMain.Settings.Populate_Form_Data(SubMain.Main_Form.CurrPanel, null);
            }
          } catch(Exception e) {
            SubMain.LogError("Failed to remote load XML file:\r\n\r\n" + e.ToString());
          }
        }
      );
    }

    //Get the path (on this computer) to pipe data back and forth on
    //This URI is used by both the host and GetClient()
    private static readonly Uri ServiceUri = new Uri("net.pipe://localhost/DormeRo/DormeRo_ConfigTool_XML_Loader");
  }
  #endregion
}
