/*
 * Holds one add-on setting: the registry hive, key path, value name and value type where it is
 * stored, plus a default and a current value. After construction only CurrentValue and DoNotSave
 * can change; every other field is fixed by the constructor.
 */
namespace KW_ConfigTools.AddonConfig
{
    public class AddonSetting
    {
        private RegistryHives _registry_hive;
        private string _registry_key_path;
        private string _registry_value_name;
        private RegistryValueTypes _registry_value_type;
        private object _value;
        private object _default_value;
        private bool _do_not_save;
        private bool _registry_key_64bit;
        private bool _registry_key_exewritable;

        public RegistryHives RegistryHive
        {
            get { return _registry_hive; }
        }

        public string RegistryKeyPath
        {
            get { return _registry_key_path; }
        }

        public string RegistryValueName
        {
            get { return _registry_value_name; }
        }
        
        public RegistryValueTypes RegistryValueType
        {
            get { return _registry_value_type; }
        }

        public object CurrentValue
        {
            get { return _value; }
            set { _value = value; }
        }

        public object DefaultValue
        {
            get { return _default_value; }
        }

        public bool DoNotSave
        {
            get { return _do_not_save; }
            set { _do_not_save = value; }
        }

        public bool RegistryKey64Bit
        {
            get { return _registry_key_64bit; }
        }

        public bool RegistryKeyExeWritable
        {
            get { return _registry_key_exewritable; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AddonSetting(RegistryHives RegHive, string RegKeyPath, string RegValueName, RegistryValueTypes RegValueType, object DefaultVal)
            : this(RegHive, RegKeyPath, RegValueName, RegValueType, DefaultVal, DefaultVal) 
        { 

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AddonSetting(RegistryHives RegHive, string RegKeyPath, string RegValueName, RegistryValueTypes RegValueType, object DefaultVal, object CurrentVal)
        {
            //Set vars...
            _registry_hive = RegHive;
            _registry_key_path = RegKeyPath;
            _registry_value_name = RegValueName;
            _registry_value_type = RegValueType;
            _default_value = DefaultVal;
            // With the five-argument constructor CurrentVal is the same object as DefaultVal, so a
            // newly made setting reports its default as its current value.
            _value = CurrentVal;
            // New settings start out to be saved; a caller can opt out later through DoNotSave.
            _do_not_save = false;
            // The 64-bit and exe-writable flags have no setters, so for instances built here they
            // are always false and true.
            _registry_key_64bit = false;
            _registry_key_exewritable = true;
        }
    }
}
