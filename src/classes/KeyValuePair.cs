/*
 * Holds a string key and a string value, each exposed through get and set methods. ToString
 * returns the value, so formatting the object as text shows the value rather than the key.
 */
namespace MailMergePlugin.classes {
    public class KeyValuePair {
        private string Key;
        private string Value;

        public KeyValuePair(string newKey, string newValue) {
            Key = newKey;
            Value = newValue;
        }

        public override string ToString() {
            return Value;
        }

        public string getKey() {
            return Key;
        }

        public void setKey(string inKey) {
            Key = inKey;
        }

        public string getValue() {
            return Value;
        }

        public void setValue(string inVal) {
            Value = inVal;
        }
    } // end class
}
