/*
 * Reads typed values by key from a LitJson JsonData object and turns failures into defaults (empty
 * string, false, 0 or 0.0) instead of exceptions. Each getter tries a direct cast and catches what
 * the cast throws. getBoolValue falls back to getIntValue, and getArrayValue converts each element
 * to its string form.
 */
using System;
using LitJson;
using UnityEngine;

namespace CloudVoiceVideoTroops
{
    public class JsonHelp
    {
        public JsonHelp()
        {
        }

        public static String getStringValue(JsonData data, String keyName)
        {
            if (data == null || keyName == null)
            {
                return string.Empty;
            }
            String value = string.Empty;
            try
            {
                // A missing key or a value that is not a string lands in the catch, so the caller
                // sees string.Empty.
                value = (String)data[keyName];
            }
            catch (Exception ex)
            {
                Debug.Log("keyName = " + keyName + ", Exception = " + ex.ToString());
            }
            finally
            {
            }
            return value;
        }

        public static bool getBoolValue(JsonData data, String keyName)
        {
            if (data == null || keyName == null)
            {
                return false;
            }
            bool value = false;
            int numValue = 0;
            try
            {
                value = (bool)data[keyName];
            }
            catch (Exception ex)
            {
                Debug.Log("keyName = " + keyName + ", Exception = " + ex.ToString());
                // This fallback covers flags stored as numbers: 1 casts to int 1 and gives true,
                // and 0 gives false. Anything that is not readable as an int also gives false.
                numValue = getIntValue(data, keyName);
                if (numValue == 0)
                {
                    value = false;
                }
                else
                {
                    value = true;
                }
            }
            finally
            {
            }
            return value;
        }

        public static String[] getArrayValue(JsonData data, String keyName)
        {
            if (data == null || keyName == null)
            {
                return new String[0];
            }
            String[] array = null;
            // Each element becomes its ToString form, so the result has the same length and order
            // as the JSON array.
            JsonData jArray = data[keyName];
            array = new String[jArray.Count];
            for (int j = 0; j < jArray.Count; j++)
            {
                array[j] = (jArray[j]).ToString();
            }
            return array;
        }

        public static int getIntValue(JsonData data, String keyName)
        {
            // There is no null guard here. A null data throws inside the try and is swallowed like
            // any other failure, so the result is 0 with nothing logged.
            int value = 0;
            try
            {
                value = (int)data[keyName];
            }
            catch (Exception)
            {
            }
            finally
            {
            }
            return value;
        }

        public static double getDoubleValue(JsonData data, String keyName)
        {
            if (data == null || keyName == null)
            {
                return 0;
            }
            double value = 0;
            try
            {
                value = (double)data[keyName];
            }
            catch (Exception ex)
            {
                Debug.Log("keyName = " + keyName + ", Exception = " + ex.ToString());
            }
            finally
            {
            }
            return value;
        }
    }
}
