/*
 * Animates a panel in and out. InitView binds a PanelView and puts it in its hidden starting
 * state. SlideIn activates the panel and tweens it from an offset, or from zero scale, onto a
 * target position. SlideOut tweens it away from wherever it stands. Every tween uses
 * SetUpdate(true) so it ignores Time.timeScale, and on completion calls back into the panel
 * through OpenComplete or CloseComplete. The plain slide effects also fade alpha on a realtime
 * coroutine that shares the alpha field, while zoom and the _all slides keep alpha at 1.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace BraraNex.UI
{
    /// <summary>
    /// 面板特效
    /// </summary>
    public class PanelEffect: MonoBehaviour
    {
        /// <summary>
        /// Panel whose rectTransform, alpha and effect settings every other method reads, so
        /// InitView has to run before SlideIn or SlideOut.
        /// </summary>
        private PanelView self;
        /// <summary>
        /// Working fade value copied into self.alpha; it is shared by SlideIn, SlidePrepare and
        /// every running UpdateAlpha coroutine, and no coroutine is stopped when another starts.
        /// </summary>
        private float alpha;

        // 默认特效偏移值
        private readonly Vector2 effectOffsetValue = new Vector2(200,200);

        // ui动画显示时间
        private readonly float in_time = AppConst.panel_showTime;

        // ui动画隐藏时间
        private readonly float out_time = AppConst.panel_hideTime;

        /// <summary>
        /// Puts the panel in its pre-show state: zoom starts at scale 0, every slide effect at
        /// alpha 0, and any other showEffect at scale 1 and alpha 1; the object then stays inactive
        /// until SlideIn.
        /// </summary>
        public void InitView(PanelView panel)
        {
            this.self = panel;

            Vector3 newScale = Vector3.one;
            alpha = 1;

            switch (this.self.showEffect)
            {
                case PanelEffectType.zoom:
                    newScale = Vector3.zero;
                    break;
                case PanelEffectType.slide_left:
                case PanelEffectType.slide_right:
                case PanelEffectType.slide_up:
                case PanelEffectType.slide_down:
                case PanelEffectType.slide_random:
                case PanelEffectType.slide_left_all:
                case PanelEffectType.slide_right_all:
                case PanelEffectType.slide_up_all:
                case PanelEffectType.slide_down_all:
                case PanelEffectType.slide_random_all:
                    alpha = 0;
                    break;
            }

            this.self.rectTransform.localScale = newScale;

            this.self.alpha = alpha;

            self.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Places the panel away from position, or at scale 0 for zoom, and tweens it back with
        /// Ease.OutBack over in_time, so it overshoots slightly before settling. OpenComplete fires
        /// when that tween ends; a showEffect matched by no case starts no tween, so the panel just
        /// appears and OpenComplete is not called.
        /// </summary>
        public void SlideIn(Vector2 position)
        {
            // Alpha is forced to 1 first so zoom and the _all slides appear opaque, and the plain
            // slides then drop it back to 0 in SlidePrepare. The scale is reset too, since a zoom
            // hide leaves it at 0.
            alpha = 1;
            self.alpha = alpha;
            self.rectTransform.localScale = Vector3.one;
            self.gameObject.SetActive(true);
            switch (self.showEffect)
            {
                case PanelEffectType.zoom:
                    // Zoom drops the scale to 0 again right after the reset above and grows it to
                    // 1 at the final position, without moving.
                    self.rectTransform.localScale = Vector3.zero;
                    self.rectTransform.anchoredPosition = position;
                    self.rectTransform.DOScale(1.0f, in_time).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_left:
                    SlidePrepare(true);
                    // Example: position (0, 50) starts the panel at (-200, 50) and tweens x back
                    // to 0, so it enters from the left while y stays fixed.
                    self.rectTransform.anchoredPosition = new Vector2(position.x - effectOffsetValue.x, position.y);
                    self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_right:
                    SlidePrepare(true);
                    self.rectTransform.anchoredPosition = new Vector2(position.x + effectOffsetValue.x, position.y);
                    self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_up:
                    SlidePrepare(true);
                    self.rectTransform.anchoredPosition = new Vector2(position.x, position.y + effectOffsetValue.y);
                    self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_down:
                    SlidePrepare(true);
                    self.rectTransform.anchoredPosition = new Vector2(position.x, position.y-effectOffsetValue.y);
                    self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_random:
                    SlidePrepare(true);
                    // The int overload of Random.Range excludes its upper bound, so 0 to 3 pick
                    // the direction: 0 from below, 1 from above, 2 from the left, 3 from the
                    // right.
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            self.rectTransform.anchoredPosition = new Vector2(position.x, position.y-effectOffsetValue.y);
                            self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                        case 1:
                            self.rectTransform.anchoredPosition = new Vector2(position.x, position.y + effectOffsetValue.y);
                            self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                        case 2:
                            self.rectTransform.anchoredPosition = new Vector2(position.x - effectOffsetValue.x, position.y);
                            self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                        case 3:
                            self.rectTransform.anchoredPosition = new Vector2(position.x + effectOffsetValue.x, position.y);
                            self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                    }
                    break;
                case PanelEffectType.slide_left_all:
                    // The _all variants start a whole Screen.width or Screen.height away and skip
                    // the fade; with Screen.width 1920 and position.x 0 the panel starts at x
                    // -1920.
                    self.rectTransform.anchoredPosition = new Vector2(position.x - Screen.width, position.y);
                    self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_right_all:
                    self.rectTransform.anchoredPosition = new Vector2(position.x + Screen.width, position.y);
                    self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_up_all:
                    self.rectTransform.anchoredPosition = new Vector2(position.x, position.y + Screen.height);
                    self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_down_all:
                    self.rectTransform.anchoredPosition = new Vector2(position.x, position.y - Screen.height);
                    self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_random_all:
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            self.rectTransform.anchoredPosition = new Vector2(position.x, position.y-Screen.height);
                            self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                        case 1:
                            self.rectTransform.anchoredPosition = new Vector2(position.x, position.y + Screen.height);
                            self.rectTransform.DOAnchorPosY(position.y, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                        case 2:
                            self.rectTransform.anchoredPosition = new Vector2(position.x - Screen.width, position.y);
                            self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                        case 3:
                            self.rectTransform.anchoredPosition = new Vector2(position.x + Screen.width, position.y);
                            self.rectTransform.DOAnchorPosX(position.x, in_time, false).SetEase(Ease.OutBack).OnComplete(new TweenCallback(this.OpenComplete)).SetUpdate(true);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The argument only affects zoom, which moves to it while shrinking; the slides ignore it.
        /// </summary>
        public void SlideOut()
        {
            SlideOut(Vector2.zero);
        }

        /// <summary>
        /// Uses hideEffect, which may differ from showEffect. Slide targets come from the current
        /// anchoredPosition, so the panel moves a fixed distance from wherever it is. Ease.InBack
        /// pulls back slightly before leaving, and CloseComplete runs when the tween ends; a
        /// hideEffect matched by no case starts no tween, so the panel stays active.
        /// </summary>
        public void SlideOut(Vector2 position)
        {
            switch (self.hideEffect)
            {
                case PanelEffectType.zoom:
                    // Zoom moves to position and shrinks to 0 in parallel, each over half of
                    // out_time (0.25 s with the 0.5 default); only the scale tween carries
                    // CloseComplete.
                    self.rectTransform.DOAnchorPos(position, out_time * 0.5f).SetEase(Ease.InBack).SetUpdate(true);
                    self.rectTransform.DOScale(0.0f, out_time * 0.5f).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_left:
                    SlidePrepare(false);
                    // Example: x 0 goes to -200; right, up and down move the same 200 in their own
                    // direction, with up meaning +y.
                    var curPosX = self.rectTransform.anchoredPosition.x - effectOffsetValue.x;
                    self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_right:
                    SlidePrepare(false);
                    curPosX = self.rectTransform.anchoredPosition.x + effectOffsetValue.x;
                    self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_up:
                    SlidePrepare(false);
                    var curPosY = self.rectTransform.anchoredPosition.y + effectOffsetValue.y;
                    self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_down:
                    SlidePrepare(false);
                    curPosY = self.rectTransform.anchoredPosition.y - effectOffsetValue.y;
                    self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_random:
                    SlidePrepare(false);
                    // The direction is drawn again here, independent of the one SlideIn used.
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            curPosY = self.rectTransform.anchoredPosition.y - effectOffsetValue.y;
                            self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                        case 1:
                            curPosY = self.rectTransform.anchoredPosition.y + effectOffsetValue.y;
                            self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                        case 2:
                            curPosX = self.rectTransform.anchoredPosition.x - effectOffsetValue.x;
                            self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                        case 3:
                            curPosX = self.rectTransform.anchoredPosition.x + effectOffsetValue.x;
                            self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                    }
                    break;
                case PanelEffectType.slide_left_all:
                    // The _all hides move a full screen: left and right along x, while
                    // slide_up_all moves down (y minus Screen.height) and slide_down_all moves up.
                    curPosX = self.rectTransform.anchoredPosition.x - Screen.width;
                    self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_right_all:
                    curPosX = self.rectTransform.anchoredPosition.x + Screen.width;
                    self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_up_all:
                    curPosY = self.rectTransform.anchoredPosition.y - Screen.height;
                    self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_down_all:
                    curPosY = self.rectTransform.anchoredPosition.y + Screen.height;
                    self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                    break;
                case PanelEffectType.slide_random_all:
                    switch (Random.Range(0, 4))
                    {
                        case 0:
                            curPosY = self.rectTransform.anchoredPosition.y + Screen.height;
                            self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                        case 1:
                            curPosY = self.rectTransform.anchoredPosition.y - Screen.height;
                            self.rectTransform.DOAnchorPosY(curPosY, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                        case 2:
                            curPosX = self.rectTransform.anchoredPosition.x + Screen.width;
                            self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                        case 3:
                            curPosX = self.rectTransform.anchoredPosition.x - Screen.width;
                            self.rectTransform.DOAnchorPosX(curPosX, out_time, false).SetEase(Ease.InBack).OnComplete(new TweenCallback(this.CloseComplete)).SetUpdate(true);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fading in resets alpha to 0 and pushes it to the panel at once. Fading out starts the
        /// counter at 1.5 without pushing it, so the panel keeps its current alpha until the first
        /// step. The five steps from 1.5 down to 1.0 then delay the visible dimming.
        /// </summary>
        private void SlidePrepare(bool panel_in)
        {
            if (panel_in)
            {
                alpha = 0.0f;
                this.self.alpha = alpha;
            }
            else
            {
                alpha = 1.5f;
            }
            
            StartCoroutine(UpdateAlpha(panel_in));
        }

        /// <summary>
        /// Steps alpha by 0.1 every 0.02 s of real time until it reaches 1 going in or 0 going out,
        /// writing each value to the panel. A fade-in takes about 10 steps (about 0.2 s) and a
        /// fade-out from 1.5 about 15 (about 0.3 s). Because the loop tests the shared field,
        /// anything else that changes alpha changes when the loop ends.
        /// </summary>
        private IEnumerator UpdateAlpha(bool panel_in)
        {
            while ((panel_in && alpha < 1.0) || (!panel_in && alpha > 0.0))
            {
                // Waiting before each step puts the first change 0.02 s after the start, and
                // WaitForSecondsRealtime keeps the fade running when Time.timeScale is 0, matching
                // the tweens.
                yield return new WaitForSecondsRealtime(0.02f);
                if (panel_in)
                {
                    alpha += 0.1f;
                }
                else
                {
                    alpha -= 0.1f;
                }
                
                self.alpha = alpha;
            }
        }

        private void OpenComplete()
        {
            self.OnOpenFinish();
        }

        /// <summary>
        /// The panel is notified while still active and is deactivated only afterwards.
        /// </summary>
        private void CloseComplete()
        {
            self.OnCloseFinish();
            this.self.gameObject.SetActive(false);
        }
    }
}
