/*
 * Shows a floating "+score" label. It pops in from zero scale, then rises a random 300 to 499
 * units while fading out, and returns itself to the pool when the fade ends. All tweens run on
 * unscaled time, so the label animates even when time scale is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JumpScore : MonoBehaviour
{
    private Text m_ScoreText;
    private Tween m_Tween;
    private Tween m_FadeTween;
    private void OnEnable()
    {
        if (m_ScoreText == null)
        {
            m_ScoreText = GetComponent<Text>();
        }
    }

    public void Show(int score)
    {
        // Both tweens are killed first so that a repeated Show restarts cleanly, rather than a
        // stale fade removing the label mid-animation.
        if (m_Tween != null) m_Tween.Kill();
        if (m_FadeTween != null) m_FadeTween.Kill();

        m_ScoreText.text = "+" + score;
        m_ScoreText.DOFade(1f, 0f);
        transform.localScale = Vector3.zero;
        m_Tween = transform.DOScale(1f, 0.6f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            m_Tween = transform.DOLocalMoveY(transform.localPosition.y + UnityEngine.Random.Range(300, 500), 1f).SetUpdate(true);
            m_FadeTween = m_ScoreText.DOFade(0f, 1f).SetEase(Ease.OutQuart).SetUpdate(true).OnComplete(() =>
            {
                BraraNex.PoolManager.Pool.Remove(gameObject);
            });
        });
    }
}
