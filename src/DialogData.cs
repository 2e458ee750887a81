/*
 * Reads dialogue rows from the Data/DialogData table through IData and offers a typed getter for
 * each column. The single instance is created on first use of Instance, and its constructor loads
 * the table. GetDialogList scans the rows, keeps those whose LevelId matches, builds a DialogStru
 * from each with the getters and sorts it into one of seven lists by its GameState text.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogData : IData {

    /// <summary>
    /// Created on the first read of Instance and reused after that.
    /// </summary>
    private static DialogData instance;

    private DialogData()
    {
        this.InitData("Data/DialogData");
    }

    public static DialogData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DialogData();
            }
            return instance;
        }
    }

    protected override string GetProperty(string name, int id)
    {
        return base.GetProperty(name, id);
    }

    /// <summary>
    /// The Parse calls in these getters throw on text that is empty or badly formed. float.Parse
    /// uses the current culture's decimal separator.
    /// </summary>
    public int GetLevelId(int Id)
    {
        return int.Parse(GetProperty("LevelId", Id));
    }

    public string GetModelImage(int Id)
    {
        return GetProperty("ModelImage", Id);
    }

    public string GetDialogText(int Id)
    {
        return GetProperty("DialogText", Id);
    }

    public bool GetIsLeft(int Id)
    {
        return bool.Parse(GetProperty("IsLeft", Id));
    }

    public float GetDelayTime(int Id)
    {
        return float.Parse(GetProperty("DelayTime", Id));
    }

    public string GetDialogGameState(int Id)
    {
        return GetProperty("GameState", Id);
    }

    public string GetSoundName(int Id)
    {
        return GetProperty("SoundName", Id);
    }

    /// <summary>
    /// The cell holds values separated by '*'. Part 0 is skipped and parts 1 to 3 are x, y and z,
    /// so "*1*2*0" splits into "", "1", "2", "0" and gives (1, 2, 0). Fewer than four parts throws.
    /// </summary>
    public Vector3 GetImagePosition(int Id)
    {
        string imagePosition = GetProperty("ImagePosition", Id);
        string[] poss = imagePosition.Split('*');
        return new Vector3(float.Parse(poss[1]), float.Parse(poss[2]), float.Parse(poss[3]));
    }

    public float GetImageScale(int Id)
    {
        return float.Parse(GetProperty("ImageScale", Id));
    }

    /// <summary>
    /// All seven lists are new on every call. Rows keep their table order within each list, and
    /// that order is the order in which DialogBox plays them.
    /// </summary>
    public void GetDialogList(int levelid, out List<DialogStru> uiBeginList, out List<DialogStru> uiMiddleList, out List<DialogStru> uiEndList, out List<DialogStru> beginlist, out List<DialogStru> middle1list, out List<DialogStru> middle2list, out List<DialogStru> endlist)
    {
        uiBeginList = new List<DialogStru>();
        uiMiddleList = new List<DialogStru>();
        uiEndList = new List<DialogStru>();

        beginlist = new List<DialogStru>();
        middle1list = new List<DialogStru>();
        middle2list = new List<DialogStru>();
        endlist = new List<DialogStru>();
        uiBeginList.Clear();
        uiMiddleList.Clear();
        uiEndList.Clear();

        //Begin, End, Middle1, Middle2

        beginlist.Clear();
        middle1list.Clear();
        middle2list.Clear();
        endlist.Clear();
        // Reads rows 1 to GetDataRow() - 1; the last row is left out.
        for (int i = 1; i <= GetDataRow() - 1; i++)
        {
            if (GetLevelId(i) != levelid)
            {
                continue;
            }

            DialogStru tempData = new DialogStru();
            tempData.gameState = GetDialogGameState(i);
            tempData.modelImage = GetModelImage(i);
            tempData.dialogText = GetDialogText(i);
            tempData.isLeft = GetIsLeft(i);
            tempData.delayTime = GetDelayTime(i);
            tempData.soundName = GetSoundName(i);
            tempData.imagePosition = GetImagePosition(i);
            tempData.imageScale = GetImageScale(i);
            // The names are matched exactly, case included, and rows whose GameState matches none
            // of the seven cases are read and then dropped.
            switch (tempData.gameState)
            {
                case "uiBegin":
                    uiBeginList.Add(tempData);
                    break;
                case "uiMiddle":
                    uiMiddleList.Add(tempData);
                    break;
                case "uiEnd":
                    uiEndList.Add(tempData);
                    break;
                case "begin":
                    beginlist.Add(tempData);
                    break;
                case "end":
                    endlist.Add(tempData);
                    break;
                case "middle1":
                    middle1list.Add(tempData);
                    break;
                case "middle2":
                    middle2list.Add(tempData);
                    break;
            }
        }
    }
} 
