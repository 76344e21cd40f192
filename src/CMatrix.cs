/*
 * Packs a grid cell's two coordinates into one integer key as w * 1000 + l and unpacks it again.
 * CMRecognize holds the colour and serial number stored under each key, and CMRule bundles the
 * settings a path generator reads. Keys stay distinct only while l lies in 0..999.
 */
using UnityEngine;

    [System.Serializable]
    public class CMRule
    {
        public int Width;
        public int Length;

        /// <summary>
        /// MinMatrixJunction is the cell count from which a walk may stop on an end cell;
        /// MaxMatrixJunction caps the steps of one attempt and sets the colour step.
        /// </summary>
        public int MinMatrixJunction;
        public int MaxMatrixJunction;

        public CMatrixDiretion StartDirection;
        public CMatrixDiretion EndDirection;
        public Vector2 StartPos;

        public int TargetCount;
    }

    public class CMRecognize
    {
        public Color color;
        public int serialNum;
        public CMRecognize() { }
        public CMRecognize(CMRecognize _cmr) {
            color = _cmr.color;
            serialNum = _cmr.serialNum;
        }
        public CMRecognize(Color _color, int _serialNum)
        {
            color = _color;
            serialNum = _serialNum;
        }
        /// <summary>
        /// Copies the argument, not this instance, so new CMRecognize().Clone(template) yields a
        /// fresh copy of a template.
        /// </summary>
        public CMRecognize Clone(CMRecognize _cmr)
        {
            return new CMRecognize
            {
                color = _cmr.color,
                serialNum = _cmr.serialNum
            };
        }
        public void SetSerialNum(int num)
        {
            serialNum = num;
        }
        public void NextSerialNum()
        {
            serialNum++;
        }
        public int GetSerialNum()
        {
            return serialNum;
        }
    }

    public class CMatrix
    {
        private int w;
        private int l;
        public CMatrix() { }
        public CMatrix(int _w, int _l)
        {
            w = _w;
            l = _l;
        }
        public CMatrix(Vector2 v2)
        {
            w = (int)v2.x;
            l = (int)v2.y;
        }
        public int GetIndex()
        {
            // Example: w 3, l 7 gives 3007, and GetV2(3007) returns (7, 3).
            return w * 1000 + l;
        }
        public Vector2 GetV2(int index)
        {
            // Here the remainder goes into x and the quotient into y, so x runs along the length,
            // which the cube drawing and the area chain both lay on world X.
            int _w = index % 1000;
            int _l = index / 1000;
            return new Vector2(_w, _l);
        }
        public Vector2 GetV2(string index)
        {
            return GetV2(int.Parse(index));
        }
    }
