/*
 * Static game settings held in fields and persisted through PlayerPrefs, with helpers that store
 * doubles as round-trip strings, bools as ints, and times as DateTime binary values in strings.
 * SaveGameSettings writes four flags and LoadGameSettings reads them back; neither one writes the
 * volume fields.
 */
using UnityEngine;
using System;
using Rennotra.Math;

namespace Rennotra
{
    public static class Prefs
    {

        public static float soundVolume = 1.0f;
        public static float musicVolume = 1.0f;

        public static bool soundEnabled = true;
        public static bool musicEnabled = true;

        public static System.DateTime TimeFromBinary(string sourceString)
        {
            // A missing key falls back to the current time, so a first read returns now.
            return DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(sourceString, CurrentBinaryTimeString())));
        }

        public static string CurrentBinaryTimeString()
        {
            return DateTime.Now.ToBinary().ToString();
        }

        /// <summary>
        /// GetBool with an int literal default, as in LoadGameSettings, binds to this overload.
        /// </summary>
        public static bool GetBool(string key, int defaultValue = 1)
        {
            return Rennotra.Math.Math.IntToBool(PlayerPrefs.GetInt(key, defaultValue));
        }

        public static double GetDouble(string key, double defaultValue = 0)
        {
            // "R" formatting keeps every digit, so a stored double parses back to the same value.
            return double.Parse(PlayerPrefs.GetString(key, defaultValue.ToString("R")));
        }

        public static bool GetBool(string key, bool defaultValue = true)
        {
            return Rennotra.Math.Math.IntToBool(PlayerPrefs.GetInt(key, Rennotra.Math.Math.BoolToInt(defaultValue)));
        }

        public static void SetDouble(string key, double d)
        {
            PlayerPrefs.SetString(key, d.ToString("R"));
        }

        public static void SetBool(string key, bool b)
        {
            PlayerPrefs.SetInt(key, Rennotra.Math.Math.BoolToInt(b));
        }

        public static void SaveGameSettings()
        {
            SetBool("SoundEnabled", soundEnabled);
            SetBool("MusicEnabled", musicEnabled);
            SetBool("AudioEnabled", Audio.enabled);
            SetBool("VibrationEnabled", Vibration.isEnabled);
        }

        public static void LoadGameSettings()
        {
            soundEnabled = GetBool("SoundEnabled", 1);
            musicEnabled = GetBool("MusicEnabled", 1);
            Audio.enabled = GetBool("AudioEnabled", 1);
            Vibration.isEnabled = GetBool("VibrationEnabled", 1);
        }
    }
}
