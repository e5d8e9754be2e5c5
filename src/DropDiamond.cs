/*
 * A spinning diamond pickup worth values coins that blinks after seven seconds and destroys itself
 * at ten unless collected. BeEaten adds values to CornNum and the level tally and spawns a rising
 * "+N" text that LateUpdate flickers every frame. It then tweens the diamond to
 * DiamondLablePanel's ccBackTransform and destroys it there. OnDestroy removes any text that is
 * still alive.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

public class DropDiamond : MonoBehaviour
{
    [HideInInspector]
    public int values;

    Rigidbody2D rigidbody;//刚体
    Color endColor = new Color(1, 1, 1, 1f);
    Color startColor = new Color(1, 1, 1, 0.2f);
    float counter;//计时器
    float remainder;
    SpriteRenderer renderer;
    bool canChangeColor;
    TextMeshPro windWord;

    Vector3 rotationVec = new Vector3(0, 0, 90);

    void Awake()
    {
        renderer = GetComponent<SpriteRenderer>();//减少gc

        rigidbody = GetComponent<Rigidbody2D>();
        // Torque is applied once at spawn; nothing here applies it again.
        rigidbody.AddTorque(20f);

    }

    public void BeEaten()
    {
        Common.PlaySoundEffect("SFX:coins");
        GameArchives.Instance.CornNum += values;
        GameController.Instance.currentLevelEatDiamond += values;

        // The text's own one-second rise ends with DestroyImmediate, independent of the diamond's
        // lifetime.
        windWord = Instantiate(GameArchives.Instance.WindWord, transform.position, Quaternion.identity).GetComponent<TextMeshPro>();
        windWord.SetText("+" + values);
        windWord.transform.DOMoveY(0.05f, 1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            DestroyImmediate(windWord.gameObject);
        });

        canChangeColor = true;
        // Move, shrink and punch-rotate run together for 0.8 s, and the scale tween's completion
        // destroys the diamond, which then runs OnDestroy.
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOMove(FindObjectOfType<DiamondLablePanel>().ccBackTransform.position, 0.8f));
        sequence.Join(transform.DOScale(0.1f, 0.8f).OnComplete(() =>
        {
            Destroy(gameObject);
        }));
        sequence.Join(transform.DOPunchRotation(rotationVec, 0.8f, 10, 1).SetLoops(-1));

    }




    // Update is called once per frame
    void Update()
    {
        counter += Time.deltaTime;

        if (counter >= 7f)
        {
            // The sprite shows only in the second half of each 0.3 s cycle: counter 7.2 leaves
            // about 0.0 (hidden), and 7.4 leaves about 0.2 (shown).
            remainder = counter % 0.3f;
            renderer.enabled = (remainder > 0.15f);
        }

        // counter is never reset, so a diamond eaten at 9.5 s is destroyed at 10 s, before its 0.8
        // s tween ends.
        if (counter >= 10f)
        {
            Destroy(gameObject);
        }

    }

    private void LateUpdate()
    {
        // canChangeColor is set only in BeEaten, after windWord exists, so windWord is not null
        // past this check.
        if (!canChangeColor) { return; }

        // Exact color comparison flips the text between full alpha and 0.2 alpha on each frame,
        // which gives the flicker.
        if (windWord.color == endColor)
        {
            windWord.color = startColor;
        }
        else
        {
            windWord.color = endColor;
        }
    }


    void OnCollisionEnter2D(Collision2D collision)
    {
        // On landing on the bottom border the body is put to sleep so it rests there.
        if (collision.transform.tag == "downBorder")
        {
            rigidbody.Sleep();
        }
    }

    private void OnDestroy()
    {
        if (windWord != null)
        {
            Destroy(windWord.gameObject);
            windWord = null;
        }
    }

}
