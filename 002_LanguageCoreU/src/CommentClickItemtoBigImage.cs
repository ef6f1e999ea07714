/*
 * When the attached button is clicked, this opens ItemCtrl's big-image panel and shows this
 * object's RawImage texture in the panel's child named BigImage, sized to fit the first RawImage
 * frame found under the panel while keeping the texture's aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommentClickItemtoBigImage : MonoBehaviour
{
    public CommentItemCtrl ItemCtrl;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            ItemButtonEventTrigger();
        });
    }

    void ItemButtonEventTrigger()
    {
        if (ItemCtrl!= null)
         {
           
             if (ItemCtrl.BigImage != null)
             {
                 ItemCtrl.BigImage.SetActive(true);
                 // The panel is activated before this check, so with no texture it opens showing
                 // whatever it held before.
                 if (GetComponent<RawImage>().texture!= null)
                 {
                     Vector2 temp = ItemCtrl.BigImage.GetComponentInChildren<RawImage>().GetComponent<RectTransform>().sizeDelta;
                     Texture m_Texture2D = GetComponent<RawImage>().texture;
                     ItemCtrl.BigImage.GetComponentInChildren<RawImage>().transform.FindChild("BigImage").gameObject.GetComponent<RawImage>().texture = m_Texture2D;

                     // Wide or square textures fill the frame width: a frame of 800x600 and a
                     // texture of 400x200 give 800x400.
                     int temp_value = m_Texture2D.width >= m_Texture2D.height ? 0 : 1;
                     if (temp_value == 0)
                     {
                         Vector2 temp_Size = new Vector2(temp.x, temp.x *m_Texture2D.height / (m_Texture2D.width * 1.0f));
                         ItemCtrl.BigImage.GetComponentInChildren<RawImage>().transform.FindChild("BigImage").gameObject.GetComponent<RectTransform>().sizeDelta = temp_Size;
                     }
                     else
                     {
                         // Tall textures fill the frame height: a frame of 800x600 and a texture
                         // of 200x400 give 300x600.
                         Vector2 temp_Size = new Vector2(temp.y * m_Texture2D.width / (m_Texture2D.height * 1.0f), temp.y);
                         ItemCtrl.BigImage.GetComponentInChildren<RawImage>().transform.FindChild("BigImage").gameObject.GetComponent<RectTransform>().sizeDelta = temp_Size;
                     }

                 }

             }
         
         }
    }

}
