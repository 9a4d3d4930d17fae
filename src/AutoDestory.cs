using System.Collections.Generic;
using System.Collections;
using UnityEngine;

//于自动销毁游戏对象，挂载在对象上即可。必须配置自动销毁时间（秒）
public class AutoDestory : MonoBehaviour
{
    public float m_AutoDestorySec = 3;
    // Use this for initialization
    void Start()
    {
        // Zero or negative disables the timer; only DestorySelf then removes the object.
        if (m_AutoDestorySec > 0)
            StartCoroutine(IDestorySelf());
    }

    IEnumerator IDestorySelf()
    {
        // Counts scaled time, so a zero timeScale postpones removal.
        yield return new WaitForSeconds(m_AutoDestorySec);
        Destroy(this.gameObject);
    }
    //手动销毁
    public void DestorySelf()
    {
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
