using System.Collections.Generic;

namespace Tortebex.Framework.Collections
{
    /// <summary>
    /// Provides a collection of key and value pairs. The collection represents the state of an item.
    /// </summary>
    public class StateBag
    {
        public void Add(string key, string value)
        {
            // Add throws if the key is already present, while the indexer setter overwrites it
            // silently.
            _stateBag.Add(key, value);
        }

        public void Clear()
        {
            _stateBag.Clear();
        }

        public bool ContainsKey(string key)
        {
            return _stateBag.ContainsKey(key);
        }

        public int Count
        {
            get { return _stateBag.Count; }
        }

        public string this[string key]
        {
            get
            {
                // A missing key yields null instead of throwing, so callers cannot tell a missing
                // key from one stored with a null value.
                if ( _stateBag.ContainsKey(key) )
                {
                    return _stateBag[key];
                }
                return null;
            }
            set
            {
                _stateBag[key] = value;
            }
        }

        /// <summary>
        /// Not implemented yet! Serialize and encrypt the state bag object
        /// </summary>
        public string SaveEncryptedState()
        {
            // Callers get null here, while LoadEncryptedState throws, so a save result cannot be
            // fed back into a load.
            return null;
        }

        /// <summary>
        /// Not implemented yet! Loads an encrypted state bag object
        /// </summary>
        public void LoadEncryptedState(string encryptedState)
        {
            throw new System.NotImplementedException();
        }

        private Dictionary<string, string> _stateBag = new Dictionary<string, string>();
    }
}
