/*
 * Keeps an on-screen debug log in a single TraceModule component, found in the scene or created on
 * first access to Instance. Callers append lines with AddTraceLine, which writes each line both to
 * the full log text and to a pending buffer. On the next GUI pass, OnGUI measures only the pending
 * lines with CalTextAreaLine to grow the scroll content height, then empties the buffer. It draws
 * a column of four buttons and, while shown, the log as a text area scrolling over the right half
 * of the screen. Adding, clearing and drawing do nothing when enableTrace is false.
 */
using UnityEngine;

public class TraceModule : MonoBehaviour
{

// The Singleton

    private static TraceModule _instance ;

    public static TraceModule Instance
    {
        get
        {
            if (! _instance)
            {
                // An existing component in the loaded scene is reused before a new object is
                // created.
                _instance =  FindObjectOfType( typeof(TraceModule) ) as TraceModule ;
                if (! _instance)
                {
                    GameObject singletonobj = new GameObject();
                    singletonobj.name = "TraceModule" ;
                    _instance = singletonobj.AddComponent(typeof(TraceModule)) as TraceModule ;
                    // Only the newly created object is kept across scene loads; an instance found
                    // in the scene is not marked.
                    DontDestroyOnLoad(_instance) ;
                }
            }
            return _instance ;
        }
    }

    //traceLine
    private int traceMessageLine = 0;
    /// <summary>
    /// traceMessageの編集可能設定
    /// </summary>
    bool traceEditorble=false;

// TraceModule

    bool enableTrace = true ;
    string traceMessage = string.Empty ;
    string newTraceMessage = string.Empty ;
    /// <summary>
    /// スクロールビューの大きさ（traceMessageを表示する部分)
    /// </summary>
    Rect rScrollViewRect = new Rect() ;
    /// <summary>
    /// テキストエリアの大きさ（traceMessageの表示する部分）
    /// </summary>
    Rect RScrollViewArea = new Rect() ;
    /// <summary>
    /// スクロールビューの位置
    /// </summary>
    Vector2 vScrollPos = new Vector2() ;

    /// <summary>
    /// showTraceのフラグ
    /// </summary>
    bool showTrace = true ;
    

    public void AddTraceLine(string line) ///< Add One line. "\n" is not needed.
    {
        if(enableTrace == false)	return ;

        // traceMessage is what the text area shows, while newTraceMessage holds only the lines not
        // yet measured for the scroll height.
        traceMessage += line + '\n' ;
        newTraceMessage += line + '\n' ;
    }

    void Start()
    {
        if(enableTrace == false)	return ;
        
        AddTraceLine("== TRACE ==") ;  // Put first line if exists.
    }

    void Update()
    {
        if(enableTrace == false)	return ;
    }
    
    void OnGUI()
    {
        if(enableTrace == false)
        {
            return ;
        }

        // Clearing the buffer after measuring means each added line is counted into
        // traceMessageLine once.
        if(0 != newTraceMessage.Length)
        {
            CalTextAreaLine();
            newTraceMessage = string.Empty;
        }

        // The saved flag is restored at the end so other OnGUI code keeps its own enabled state.
        bool backupGuiEnabled = GUI.enabled ;

        //ボタンをRect構造体に合わせる
        Rect rButton = new Rect();
        
        if(showTrace == true)
        {
            // While the log is shown, the buttons sit just left of it, since the scroll view
            // starts at half the screen width. When it is hidden, they sit at the right edge.
            // Buttons are 50 px tall and placed 60 px apart.
            rButton = new Rect(Screen.width/2f-100,Screen.height/2f,100,50);
        }
        else
        {
            rButton = new Rect(Screen.width-100,Screen.height/2f,100,50);
        }

        //showTraceToggleボタン
        if(GUI.Button( new Rect(rButton.x,rButton.y,rButton.width,rButton.height), "Toggle\nShowTrace"))
        {
            showTrace = !showTrace;
        }

        //editModeボタン
        if (GUI.Button(new Rect(rButton.x, rButton.y + 60, rButton.width, rButton.height), "Toggle\nEditbox Enable"))
        {
            traceEditorble = !traceEditorble;
        }

        //Trace消去ボタン
        if (GUI.Button(new Rect(rButton.x, rButton.y + 120, rButton.width, rButton.height), "Clear\nTrace"))
        {
            ClearTrace();
        }

        //Textareaのスクロール位置をもとに戻すボタン
        if (GUI.Button(new Rect(rButton.x, rButton.y + 180, rButton.width, rButton.height), "Arrange\nPosition"))
        {
            // Recomputes the scroll rectangles from the current screen size.
            CalTextAreaLine();
        }
   
        // The text area is disabled unless editing is toggled on; when enabled, typed changes are
        // written back into traceMessage.
        if(showTrace == true)
        {
            //スクロールビューの表示
            vScrollPos = GUI.BeginScrollView(rScrollViewRect, vScrollPos, RScrollViewArea);
            //テキストエリアを操作可能にするかを設定
            GUI.enabled = traceEditorble;
            //テキストエリアに表示する
            traceMessage = GUI.TextArea(RScrollViewArea, traceMessage );
            //エディット可能状態を戻す
            GUI.enabled = true;
            GUI.EndScrollView();
        }
        // 変数を元に戻す
        GUI.enabled = backupGuiEnabled ;
    }

    void CalTextAreaLine()
    {
        if (enableTrace == false)
        {
            return;
        }

        // The buffer ends with a newline, so the split also yields a trailing empty entry.
        string[] traceMessageSplit = newTraceMessage.Split('\n');
        //スクリーンの横幅を2分割
        float screenWidth = Screen.width / 2f;
        for (int traceLengthNum = traceMessageSplit.Length, i = 0; i < traceLengthNum; i++)
        {
            //文字列の描画サイズを計算
            Vector2 messageSize = GUI.skin.GetStyle("Label").CalcSize(new GUIContent(traceMessageSplit[i]));
            // Each line counts as two rows per wrapped segment. For example, with a 1000 px screen
            // the width is 500 and usable 480, so a 960 px line gives 960/480+1 = 3 and adds 6.
            float barea = messageSize.x / (screenWidth - 20) + 1;
            traceMessageLine += ((int)barea) * 2;
        }
        //スクロールビューの表示範囲を生成
        rScrollViewRect = new Rect(Screen.width / 2f, 0, Screen.width / 2f, Screen.height);

        // The content height is 20 px per counted row, but never less than the screen height. For
        // example, 60 rows give 1200 px on an 800 px screen.
        RScrollViewArea = new Rect();
        RScrollViewArea.x = 0;
        RScrollViewArea.y = 0;
        RScrollViewArea.width = screenWidth;       
        //計算した文字列表示の行数*20がスクリーンのサイズより小さい場合はスクリーンのサイズ
        RScrollViewArea.height = traceMessageLine * 20f > Screen.height ? traceMessageLine * 20f : Screen.height;

    }

    public void ClearTrace()
    {
        if (enableTrace == false)
        {
            return;
        }

        traceMessage = string.Empty;
        newTraceMessage = string.Empty;
        // Resetting the row count lets the content height shrink back to the screen height on the
        // next measurement.
        traceMessageLine = 0;
    }

}
