/*
 * Lays out several stored paths side by side. Each '|'-separated row of Data gives grid offsets X
 * and Y, a unique ID and a serial. For each row, a child object with a SingleDrawEditor is placed
 * and handed the path info stored under that ID.
 */
using System.Collections.Generic;
using UnityEngine;

    public class DrawEditorManager : MonoBehaviour
    {
        int Width;
        int Length;
        string Data;

        int InterDis;

        private List<SingleMatrixArea> ListArea;

        private class SingleMatrixArea
        {
            public int X;
            public int Y;
            public string Unique;
            public int SerialNum;

            public SingleMatrixArea(int x,int y,string unique,int serialNum)
            {
                X = x;
                Y = y;
                Unique = unique;
                SerialNum = serialNum;
            }
        }

        public void SetInfo(UnitMMThirdDes info, Dictionary<string,UnitMMInfoList> unitEditorInfoList)
        {
            Width = info.Width;
            Length = info.Length;
            Data = info.Data;
            InterDis = info.InterDis;

            List<string> rowList = new List<string>(Data.Split('|'));

            ListArea = new List<SingleMatrixArea>();

            foreach (string rowString in rowList)
            {
                List<string> singleRowList = new List<string>(rowString.Split('*'));

                SingleMatrixArea singleMatrix = new SingleMatrixArea(int.Parse(singleRowList[0]), int.Parse(singleRowList[1]),singleRowList[2],int.Parse(singleRowList[3]));
                ListArea.Add(singleMatrix);
            }

            foreach(var item in ListArea)
            {
                GameObject childGame = new GameObject("NNA");

                // Each slot is one grid plus one spacing wide, scaled by InterDis: Length 10,
                // InterDis 2 and X = 3 give x = 66. Assigning parent afterwards keeps the world
                // position, so it is measured from the world origin.
                childGame.transform.position = new Vector3((Length + 1) * InterDis*item.X, 0, (Width + 1) * InterDis*item.Y);
                childGame.transform.parent = transform;

                var childScript = childGame.AddComponent<SingleDrawEditor>();
                // Every Unique must be a key of unitEditorInfoList, or the lookup throws.
                var itemInfo = unitEditorInfoList[item.Unique];
                childScript.SetInfo(itemInfo);
            }
        }

    }
