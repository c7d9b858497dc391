using System.Collections.Generic;

namespace Common.Model
{
    /// <summary>
    /// The settings model: one value per key, filled with the modules' defaults.
    /// </summary>
    public class ModelDescription
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();

        public void AddDescription(string key, int value)
        {
            values[key] = value;
        }

        public void AddDescription(string key, float value)
        {
            values[key] = value;
        }

        public void AddDescription(string key, bool value)
        {
            values[key] = value;
        }

        public void AddDescription(string key, string value)
        {
            values[key] = value;
        }

        public int GetInt(string key)
        {
            return (int)values[key];
        }

        public float GetFloat(string key)
        {
            return (float)values[key];
        }

        public bool GetBool(string key)
        {
            return (bool)values[key];
        }

        public string GetString(string key)
        {
            return (string)values[key];
        }
    }
}
