/*
 * Each time the sibling InputField's value changes, removes every character other than the ASCII
 * digits 0–9, so minus signs, decimal points and letters never remain.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Text.RegularExpressions;

namespace Game
{
public class InputNumber : MonoBehaviour
    {
        private void Awake()
        {
            InputField _inputField = GetComponent<InputField>();
            _inputField.onValueChanged.AddListener(delegate(string text){
                _inputField.text = Regex.Replace(_inputField.text, @"[^0-9]", "");
            });
            
        }
    }
}
