/*
 * Success banner, reached as a singleton found under UICanvas or loaded from Resources. Enabling
 * it scales the text in over 0.5 s; after a 1.5 s delay it scales the text back out and
 * deactivates the panel, all on unscaled time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_Success : PanelView
{
    [SerializeField]
    private Text m_text = null;

    /// <summary>
    /// A value of "7" shows as " Level", "7" and "Passed!" on three lines.
    /// </summary>
    public string Success { set { m_text.text = " Level\n" + value + "\nPassed!"; } }

    private static Panel_Success m_Instance;

    public static Panel_Success GetInstance()
    {
        //最好使用在Hierarchy中查找
        if (m_Instance == null)
        {
            //最好使用在Hierarchy中查找
            Transform trans = GameObject.Find("UICanvas").transform.Find("Panel_Success");
            if (trans == null)
            {
                m_Instance = Instantiate(Resources.Load<Panel_Success>("Panel/Panel_Success"));
            }
            else
            {
                m_Instance = trans.GetComponent<Panel_Success>();
            }
        }
        return m_Instance;
    }

    private void OnEnable()
    {
        m_text.transform.localScale = Vector3.zero;
        m_text.transform.DOScale(1f, 0.5f).SetUpdate(true);
        m_text.transform.DOScale(0, 0.5f).SetDelay(1.5f).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
}
