/*
 * Fills one damage-ranking row from a DamageRecord and a zero-based rank. It shows the name and
 * damage, plus either a sprite for the top three places or the 1-based rank number. Child
 * components are looked up once, on the first update, and the sprite is applied in a
 * ResourceManager load callback.
 */
using ProtoMessage;
using UIFrameWork;
using UnityEngine;
using UnityEngine.UI;
using Util.Resources;
using Util.SingleInstance;

public class WorldBossRankItem : MonoBehaviour
{
    private Text textRank;
    private Text textPlayerName;
    private Text textFight;
    private Image imageRank;

    private bool bInit = false;


    /// <summary>
    /// Each child path must exist under this transform, or GetComponent on a null Find result
    /// throws.
    /// </summary>
    private void Init()
    {
        this.textRank = transform.Find("TextRank").GetComponent<Text>();
        this.textPlayerName = transform.Find("TextPlayerName").GetComponent<Text>();
        this.textFight = transform.Find("TextFight").GetComponent<Text>();
        this.imageRank = transform.Find("ImageRank").GetComponent<Image>();
    }

    /// <summary>
    /// 更新Item
    /// </summary>
    /// <param name="record"></param>
    /// <param name="rank">排名从零开始</param>
    public void UpdateItem(DamageRecord record,int rank)
    {
        if (!bInit)
            Init();
        bInit = true;
        textPlayerName.text = record.name;
        // rank starts at 0, so rank 0 displays as 1 here until the branch below decides whether
        // the number stays.
        textRank.text = (rank + 1).ToString();
        textFight.text = record.releaseDamage.ToString();
        string imageName = string.Empty;
        // The top three ranks (0, 1 and 2) clear the number text and use a sprite in its place.
        // For example, rank 1 loads "mingci_2".
        if (rank == 0)
        {
            imageName = "mingci_1";
            textRank.text = string.Empty;
        }
        else if (rank == 1)
        {
            imageName = "mingci_2";
            textRank.text = string.Empty;
        }
        else if (rank == 2)
        {
            imageName = "mingci_3";
            textRank.text = string.Empty;
        }
        else
        {
            // Rank 3 and above hide imageRank and show the number, so rank 3 shows "4".
            imageRank.gameObject.SetActive(false);
            textRank.text = (rank + 1).ToString();
        }
        // imageRank.sprite is assigned only when loading finishes, after UpdateItem has returned.
        ResourceManager.Instance.LoadSpriteAsset(imageName, (Sprite sprite) =>
        {
            this.imageRank.sprite = sprite;
        }
        , true);
    }

    private void SetRankSprite(Sprite sprite)
    {
        imageRank.sprite = sprite;
    }

}
