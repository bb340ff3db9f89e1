using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class battleUI : MonoBehaviour
{
    //HP 이미지
    public Image[] lifeImage;

    //캐릭터 별 특수기 이미지
    public Image[] specialImage;

    //타이머 UI
    public GameObject replaySet;     //게임 종료시 재시작 할 수 있는 화면출력할 UI


    public int countdowntimer;      //배틀시간 설정하는 코드
    public Text countdowndisplay;   //배틀시간 출력하는 코드

    public int p1health;
    public int p2health;
    public int p1Special;
    public int p2Special;
    
    void Start()
    {
        replaySet.SetActive(false);


        StartCoroutine(TimerStart());  //배틀시간 시작 함수 호출
    }

    void Update()
    {
        // Exact equality; health that skips past zero to negative never shows the replay screen.
        if (p1health == 0)
        {
            replaySet.SetActive(true);
        }
        else if (p2health == 0)
        {
            replaySet.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the remaining seconds, ticking once per second, then shows the replay screen.
    /// </summary>
    IEnumerator TimerStart() //시간초 설정 코드
    {
        while (countdowntimer > 0)
        {
            countdowndisplay.text = countdowntimer.ToString();  //배틀 시간출력
            yield return new WaitForSeconds(1f);
            countdowntimer--;
        }
        {
            // Reached only after the loop ends; a negative starting value skips the display and
            // never shows the replay screen.
            if (countdowntimer == 0)  //배틀 시간초가 0이 되면 종료
            {
                countdowndisplay.text = countdowntimer.ToString();
                replaySet.SetActive(true);
            }       
        }
    }
    
}
