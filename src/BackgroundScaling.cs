/*
 * Picks a random sprite from the list and stretches this object to fill the orthographic camera's
 * view. It divides the view's width and height by the size of the background's BoxCollider2D. For
 * example, an orthographicSize of 5 at a 16:9 aspect gives a 17.78 by 10 view, so a collider 10
 * wide and 10 high gives a scale of 1.778 by 1.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class BackgroundScaling : MonoBehaviour
{
    public GameObject background;
    public List<Sprite> backgrounds;


    void Start()
    {
				// The int overload of Random.Range never returns the upper bound, so the index
				// stays inside the list.
				int i = Random.Range (0, backgrounds.Count);

				this.GetComponent<SpriteRenderer>().sprite = backgrounds[i];
				
        //元々の背景画像の横幅＆高さ
        var bgWidth = background.GetComponent<BoxCollider2D>().size.x;
        var bgHeight = background.GetComponent<BoxCollider2D>().size.y;
 
        //カメラの縦幅を求める
        var cameraHeight = Camera.main.orthographicSize * 2;
 
        //カメラの横幅を求める（カメラの縦幅＊スクリーンの縦横比）
        var cameraWidth = cameraHeight * Camera.main.aspect;
 
        //大きさ = カメラの横幅 / 背景画像の横幅
        float xScale = cameraWidth / bgWidth;
 
        //大きさ = カメラの縦幅 / 背景画像の縦幅
        float yScale = cameraHeight / bgHeight;
 
        //背景画像を指定した大きさに変更する
        transform.localScale = new Vector3(xScale , yScale, 1f);
    }
}
