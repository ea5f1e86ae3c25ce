/*
 * A single persistent controller keeps the player's progress as three boolean arrays (Level,
 * RegisteredLevel, AlternateLevel) along with VR and mobile flags, and stores them in PlayerPrefs.
 * Awake lets the first instance survive scene loads and publishes it through the static control
 * field, which other scripts read to check completed levels. load fills the existing arrays from
 * PlayerPrefs strings of 't' and 'f' characters, and save writes them back the same way. reset and
 * voiceToggle change the arrays and then call save, so every change is persisted at once.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class GameControl : MonoBehaviour {
    /// <summary>
    /// Holds the first instance to run Awake; a later instance destroys its own game object, so
    /// scripts reach the arrays through this field.
    /// </summary>
    public static GameControl control;
    public bool vrModeInt;
    public bool mobile;

    /// <summary>
    /// Raw PlayerPrefs values read in load, where 1 means true and anything else means false;
    /// GetInt returns 0 for a missing key, so that case also reads as false.
    /// </summary>
    public int conversionVRModeInt;
    public int conversionMobileInt;


    /// <summary>
    /// Indexed by level number; Awake sizes Level and RegisteredLevel to 75 entries and
    /// AlternateLevel to 201.
    /// </summary>
    public bool[] Level;
    public bool[] RegisteredLevel;
    public bool[] AlternateLevel;


    /// <summary>
    /// Packs a bool array into a single int, with one bit per element, and also keeps plain copies
    /// in fixed 200-slot arrays.
    /// </summary>
    [Serializable]
    class PlayerData {
        int levels;


        public bool[] saveLevels;
        int registeredlevels;
        public bool[] saveRegisteredLevels;

        int alternateLevels;
        public bool[] saveAlternateLevels;

        /// <summary>
        /// All three copy arrays have 200 slots, so the Save methods throw IndexOutOfRangeException
        /// for input longer than 200.
        /// </summary>
        public PlayerData () {
            saveLevels = new bool[200];
            saveRegisteredLevels = new bool[200];
            saveAlternateLevels = new bool[200];
        }

        //Saving Primary Level Data
        public void SaveLevels(bool[] l) {
            for (int i = 0; i < l.Length; i++) {
                saveLevels[i] = l[i];
            }
        }
        /// <summary>
        /// Reads bits from the lowest one upward while filling from the end, so the last element
        /// gets bit 0. For example, levels = 5 (binary 101) with length 3 gives [true, false,
        /// true]. The shifts consume levels, which is 0 after the call for non-negative values.
        /// </summary>
        public bool[] getLevel(int length) {
            bool[] published = new bool[length];
            for (int i = length - 1; i >= 0; i--) {
                if (levels % 2 == 1) {
                    published[i] = true;
                }
                levels = levels >> 1;
            }
            return published;
        }
        /// <summary>
        /// Each element shifts the total left and adds 1 when true, so the first element ends up in
        /// the highest bit: [true, false, true] gives 5. With more than 32 elements, the bits of
        /// the earliest elements are shifted out of the int.
        /// </summary>
        public void setLevel(bool[] level) {
            levels = 0;
            for (int i = 0; i < level.Length; i++) {
                levels = levels << 1;
                if (level[i]) {
                    levels += 1;
                }
            }
        }

        //Saving Alternate Level Data
        public void SaveAlternateLevels(bool[] l) {
            for (int i = 0; i < l.Length; i++) {
                saveAlternateLevels[i] = l[i];
                print("Saving levels");
            }
        }
        /// <summary>
        /// Uses the same unpacking as getLevel, applied to alternateLevels.
        /// </summary>
        public bool[] getAlternateLevel(int length) {
            bool[] published = new bool[length];
            for (int i = length - 1; i >= 0; i--) {
                if (alternateLevels % 2 == 1) {
                    published[i] = true;
                }
                alternateLevels = alternateLevels >> 1;
            }
            return published;
        }
        /// <summary>
        /// Uses the same packing as setLevel, stored in alternateLevels.
        /// </summary>
        public void setAlternateLevel(bool[] alternateLevel) {
            alternateLevels = 0;
            for (int i = 0; i < alternateLevel.Length; i++) {
                alternateLevels = alternateLevels << 1;
                if (alternateLevel[i]) {
                    alternateLevels += 1;
                }
            }
        }

        //Saving Registered Level Data
        public void SaveRegisteredLevels(bool[] l) {
            for (int i = 0; i < l.Length; i++) {
                saveRegisteredLevels[i] = l[i];
                print("Saving levels");
            }
        }
        /// <summary>
        /// Uses the same unpacking as getLevel, applied to registeredlevels.
        /// </summary>
        public bool[] getRegisteredLevel(int length) {
            bool[] published = new bool[length];
            for (int i = length - 1; i >= 0; i--) {
                if (registeredlevels % 2 == 1) {
                    published[i] = true;
                }
                registeredlevels = registeredlevels >> 1;
            }
            return published;
        }
        /// <summary>
        /// Uses the same packing as setLevel, stored in registeredlevels.
        /// </summary>
        public void setRegisteredLevel(bool[] registeredLevel) {
            registeredlevels = 0;
            for (int i = 0; i < registeredLevel.Length; i++) {
                registeredlevels = registeredlevels << 1;
                if (registeredLevel[i]) {
                    registeredlevels += 1;
                }
            }
        }
    }


    //Awake is always called before any Start functions
    void Awake() {
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

        // Only the first instance allocates the arrays. Their lengths here decide how many
        // characters load later reads for each array.
        if (control == null) {
            DontDestroyOnLoad(gameObject);
            Level = new bool[75];
            RegisteredLevel = new bool[75];
            // One element longer than the others because voiceToggle uses index 200 as its on/off
            // state.
            AlternateLevel = new bool[201];
            control = this;
        }
        else if (control != this) {
            // Destroy takes effect at the end of the frame, so the load call below still runs on
            // this duplicate.
            Destroy(gameObject);

        }
        load();
        // Forces mobile off only on Windows and Mac standalone players; on other platforms the
        // loaded value stays.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
            mobile = false;


    }

    public void save() {
        // PlayerPrefs has no bool type, so each flag is stored as 1 or 0.
        if (vrModeInt)
            PlayerPrefs.SetInt("VR Mode", 1);
        else
            PlayerPrefs.SetInt("VR Mode", 0);

        if (mobile)
            PlayerPrefs.SetInt("Mobile", 1);
        else
            PlayerPrefs.SetInt("Mobile", 0);

        //Saving Level File
        string str = string.Empty;
        // Writes one character per element, so the string is as long as the array: [true, false,
        // true] becomes "tft".
        foreach (var tf in Level) {
            if (tf)
                str += "t";
            else
                str += "f";
        }
        PlayerPrefs.SetString("Level", str);
       
        //Saving Registered Level file
        str = string.Empty;
        foreach (var tf in RegisteredLevel)
        {
            if (tf)
                str += "t";
            else
                str += "f";
        }
        PlayerPrefs.SetString("RegisteredLevel", str);



        //Saving Alternate Level file
        str = string.Empty;
        foreach (var tf in AlternateLevel) {
            if (tf)
                str += "t";
            else
                str += "f";
        }
        PlayerPrefs.SetString("AlternateLevel", str);

        // Writes to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Sets every entry to false and persists that immediately.
    /// </summary>
    public void reset() {
        Array.Clear(Level, 0, Level.Length);
        Array.Clear(RegisteredLevel, 0, RegisteredLevel.Length);
        Array.Clear(AlternateLevel, 0, AlternateLevel.Length);
        save();
    }
    /// <summary>
    /// Element 200 works as the toggle state. When it is false, every element becomes true;
    /// otherwise all elements are cleared.
    /// </summary>
    public void voiceToggle() {
        if (!AlternateLevel[200]) {
            for (int i = 0; i < AlternateLevel.Length; i++)  {
                AlternateLevel[i] = true;
            }
        }
        else
            Array.Clear(AlternateLevel, 0, AlternateLevel.Length);
        save();
    }

    /// <summary>
    /// The arrays must already exist, which is true once Awake has run on the first instance,
    /// because load only overwrites their elements.
    /// </summary>
    public void load() {
        //VR Mode loading into the Hub World
        conversionVRModeInt = PlayerPrefs.GetInt("VR Mode");
        if (conversionVRModeInt == 1)
            vrModeInt = true;
        else
            vrModeInt = false;

        Debug.Log(conversionMobileInt);
        Debug.Log(mobile);
        conversionMobileInt = PlayerPrefs.GetInt("Mobile");
        if (conversionMobileInt == 1)
            mobile = true;
        else
            mobile = false;
        Debug.Log(conversionMobileInt);
        Debug.Log(mobile);

        //interprating Level.
        string str = PlayerPrefs.GetString("Level");
        // An empty string means the key was never saved, so the array keeps its values. Otherwise
        // the loop reads exactly Level.Length characters, so a stored string that is shorter
        // throws IndexOutOfRangeException. Any character other than 't' reads as false.
        if (str != string.Empty) {
            for (int i = 0; i < Level.Length; i++) {
                if (str[i] == 't')
                    Level[i] = true;
                else
                    Level[i] = false;
            }
        }

        //interpreting Registered Level
        str = PlayerPrefs.GetString("RegisteredLevel");
        if (str != string.Empty)
        {
            for (int i = 0; i < RegisteredLevel.Length; i++)
            {
                if (str[i] == 't')
                    RegisteredLevel[i] = true;
                else
                    RegisteredLevel[i] = false;
            }
        }


        //interprating alternateLevel.
        str = PlayerPrefs.GetString("AlternateLevel");
        if (str != string.Empty) {
            for (int i = 0; i < AlternateLevel.Length; i++) {
                if (str[i] == 't')
                    AlternateLevel[i] = true;
                else
                    AlternateLevel[i] = false;
            }
        }
    }

    // Update is called once per frame
    void Update() {
    }
}
