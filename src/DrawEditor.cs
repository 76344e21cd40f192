/*
 * Rebuilds a path grid from a stored data string: every cell starts cyan with serial 0, then each
 * "index*serial" entry of CCData recolours its cell on a red-to-blue gradient.
 */
using System.Collections.Generic;
using UnityEngine;

    public class DrawEditor : MonoBehaviour
    {

        bool Draw;

        private int count;
        private int width;
        private int length;
        private string Data = string.Empty;
        private int ShortestDistance = 10;
        private float PointRadius = 1;

        private Dictionary<int, CMRecognize> MatrixDic = new Dictionary<int, CMRecognize>();

        public void SetInfo(UnitMMInfoList info)
        {
            count = info.Count;
            width = info.CCWidth;
            length = info.CCLength;
            Data = info.CCData;
            
            Color StartColor = Color.red;
            Color EndColor = Color.blue;

            // width and length are cell counts, as saved from GetW and GetL, so the loops cover
            // coordinates 0 to width - 1.
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < length; j++)
                {
                    MatrixDic.Add(new CMatrix(new Vector2(i, j)).GetIndex(), new CMRecognize(new Color(0, 1f, 1f, 1f), 0));
                }
            }
            List<string> rowList = new List<string>(Data.Split('|'));
            foreach (string rowString in rowList)
            {
                List<string> singleRowList = new List<string>(rowString.Split('*'));
                int _serialNum = int.Parse(singleRowList[1]);

                CMRecognize cell = new CMRecognize();
                // Red falls and blue rises with the serial: count 40 and serial 10 give (0.75, 0,
                // 0.25).
                cell.color = new Color(1.0f/count*(count- _serialNum), 0, 1.0f / count * _serialNum, 1f);
                cell.serialNum = _serialNum;
                MatrixDic[int.Parse(singleRowList[0])] = cell;
            }
            Draw = true;
        }
    }
