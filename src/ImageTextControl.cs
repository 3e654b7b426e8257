/*
 * Expands sprite shorthand in a chat string into quad tags that Image_Text draws as inline images.
 * Setting Text writes the raw string into the Image_Text, then UpdateValue rewrites it in place
 * one sprite at a time. Awake passes the same sprite array to Image_Text, so that its name lookup
 * can resolve each quad back to a sprite.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Image_Text))]
public class ImageTextControl : MonoBehaviour
{
    [Header("文本需要用到的图片精灵【富文本格式:/+SpriteName】")]
    public Sprite[] _Sprites;
    public Image_Text _ImageText;
    /// <summary>
    /// The setter can run before Awake, so it fetches the Image_Text itself while the field is
    /// still empty.
    /// </summary>
    public string Text
    {
        get
        {
            return _ImageText.text;
        }
        set
        {
            if (_ImageText == null)
            {
                _ImageText = GetComponent<Image_Text>();
            }
            _ImageText.text = value;
            UpdateValue();
        }
    }

    public void UpdateValue()
    {
        // Longest names are replaced first. With sprites "a" and "ab", the text "/ab" would
        // otherwise become a quad for "a" followed by a stray "b".
        foreach (var sprite in _Sprites.OrderByDescending(s => s == null ? 0 : s.name.Length))
        {
            if (sprite == null)
            {
                continue;
            }
            if (sprite)
            {
                // The sized form is replaced before the plain "/name" form below, because "/name"
                // also occurs inside "</name=24/>". For a 64 by 32 sprite, "</coin=24/>" becomes a
                // quad with size=24 and width=2.
                string pattern = "</" + sprite.name + "=(\\d*\\.?\\d+%?)/>";
                Regex reg = new Regex(pattern);
                MatchCollection results = reg.Matches(_ImageText.text);
                if (results.Count > 0)
                {
                    foreach (Match match in results)
                    {
                        string size = match.Groups[1].Value;
                        _ImageText.text = _ImageText.text.Replace("</" + sprite.name + "=" + size + "/>",
                                                                string.Format(CultureInfo.InvariantCulture, @"<quad name={0} size={1} width={2} />", sprite.name, size, sprite.rect.width / sprite.rect.height));
                    }
                }
                // In the plain form the size is the sprite rect height, and the width ratio comes
                // from the texture rect.
                _ImageText.text = _ImageText.text.Replace("/" + sprite.name,
                                                        string.Format(CultureInfo.InvariantCulture, @"<quad name={0} size={1} width={2} />", sprite.name, sprite.rect.height, sprite.textureRect.width / sprite.textureRect.height));
            }
        }
    }

    void Awake()
    {
        _ImageText = GetComponent<Image_Text>();
        _ImageText._Sprites = _Sprites;
    }
}
