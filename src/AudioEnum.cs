/*
 * String names of the audio clips for button clicks, right and wrong pages, level passes and
 * background music.
 */
using UnityEngine;

public static class AudioEnum
{
    public static string BtnClickAudio="sound1";//按钮点击
    public static string RightBtnAudio="sound2";//正确页面点击
    public static string ErrorBtnAudio="sound3";//错误页面点击
    public static string RightWinAudio="sound4";//答对过关播放
    public static string BGMusic="bgmusic";//背景音乐
    
}
