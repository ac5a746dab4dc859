/*
 * Reveals _str into outputText step by step with a coroutine, word by word or character by
 * character according to O_TYPE; getInput copies the input field's text into _str, and the public
 * OutPutOneByOne starts the reveal at 0.1 seconds per step.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class DialogSingle : MonoBehaviour
{
    public enum outputType
    {
        Word,
        Character
    }
    public InputField _inputfield;
    public Text outputText;
    public string _str = "Default String";
    public outputType O_TYPE;
    void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
    public void getInput()
    {
        _str = _inputfield.text;
    }
    private IEnumerator OutPutOneByOne(float intervalTime=0.2f)
    {
        outputText.text = string.Empty;
        int length=0;
        if(O_TYPE==outputType.Word)
        {
            // Each word is shown with a trailing space, so "a b" shows "a " then "a b "; repeated
            // spaces give empty entries that still take a step.
            string[] words=_str.Split(' ');
            length=words.Length;
            for(int i=0;i<length;i++)
            {
                outputText.text += words[i] + " ";
                yield return new WaitForSeconds(intervalTime);
            } 
        }
        else if(O_TYPE==outputType.Character)
        {
            length = _str.Length;
            // Running to length inclusive makes the first step empty and the last the full string,
            // so "abc" takes four steps.
            for (int i = 0; i <= length; i++)
            {
                outputText.text = _str.Substring(0,i);
                yield return new WaitForSeconds(intervalTime);
            } 
        }
    }
    public void OutPutOneByOne()
    {
        StartCoroutine(OutPutOneByOne(0.1f));
    }
}
