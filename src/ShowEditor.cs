/*
 * Logic builds a Width by Length grid of template cells and hands it to a CMatrixManager with a
 * rule taken from the inspector fields. It then runs the walk, stores a finished path through
 * AddDataLogic and spawns one coloured cube per cell under this object. Stored paths go into two
 * JSON tables: one grouped by grid size and path length, one keyed by the path's unique ID.
 */
using System.Collections.Generic;
using UnityEngine;

    public class ShowEditor : MonoBehaviour
    {
        public bool Draw;

        private string ChildName = "Cube";
        public bool CleanChild;
        public int Width = 10;
        public int Length = 10;
        public int ShortestDistance = 10;
        public float PointRadius = 1;

        public bool LogicDraw = true;
        /// <summary>
        /// 最小路数
        /// </summary>
        public int MinMatrixJunction = 36;
        /// <summary>
        /// 最大路数
        /// </summary>
        public int MaxMatrixJunction = 50;
        /// <summary>
        /// 开始点所在边
        /// </summary>
        public CMatrixDiretion StartDirection = CMatrixDiretion.Left;
        /// <summary>
        /// 结束点所在边
        /// </summary>
        public CMatrixDiretion EndDirection = CMatrixDiretion.Right;

        /// <summary>
        /// A border StartPos that isn't a corner fixes the start and lets the manager choose the
        /// end side; the default zero is a corner, so the two sides above apply.
        /// </summary>
        public Vector2 StartPos = Vector2.zero;

        CMRule CMR;

        /// <summary>
        /// Every cell starts as a copy of this: cyan, serial 0, unvisited.
        /// </summary>
        private CMRecognize IntCMR = new CMRecognize(new Color(0, 1f, 1f, 1f), 0);
        CMatrixManager CMM;
        private Dictionary<int, CMRecognize> MatrixDic = new Dictionary<int, CMRecognize>();
        public void InitAction()
        {
            Logic();
        }

        public void Clean()
        {
            if (CleanChild)
            {
                CleanChild = false;
            }
            else
            {
                return;
            }
            // Children are collected first because DestroyImmediate removes each one at once,
            // which would shift indices in a loop over the live children.
            List<Transform> tempList = new List<Transform>();
            for (int i = 0; i < this.transform.childCount; i++)
            {
                tempList.Add(this.transform.GetChild(i));
            }
            for (int i = 0; i < tempList.Count; i++)
            {
                DestroyImmediate(tempList[i].gameObject);
            }
        }

        public void Logic()
        {
            MatrixDic.Clear();
            // MaxMatrixJunction is raised to at least MinMatrixJunction and the longer side: Min
            // 36, Max 30, Width 10, Length 60 gives 60.
            MaxMatrixJunction = MinMatrixJunction > MaxMatrixJunction ? MinMatrixJunction : MaxMatrixJunction;
            MaxMatrixJunction = Mathf.Max(Width, Length) > MaxMatrixJunction ? Mathf.Max(Width, Length) : MaxMatrixJunction;
            for (int i = 0; i < Width; i++)
            {
                for (int j = 0; j < Length; j++)
                {
                    MatrixDic.Add(new CMatrix(i, j).GetIndex(), new CMRecognize().Clone(IntCMR));
                }
            }

            CMM = new CMatrixManager(MatrixDic, new CMRecognize().Clone(IntCMR));
            CMR = new CMRule();
            CMR.MinMatrixJunction = MinMatrixJunction;
            CMR.MaxMatrixJunction = MaxMatrixJunction;
            CMR.StartDirection = StartDirection;
            CMR.StartPos = StartPos;
            CMR.EndDirection = EndDirection;

            CMM.SetRule(CMR);

            // This compares the inspector fields after SetRule has already marked the start cell;
            // when they match, no walk runs and no cubes are spawned.
            if(StartDirection == EndDirection)
            {
                Debug.LogError("Error:Same Direction");
                return;
            }

            CMM.Logic();

            // GetMatrix regenerates the data string and ID and returns the same dictionary built
            // above.
            MatrixDic = CMM.GetMatrix();

            AddDataLogic();

            foreach (var row in MatrixDic)
            {
                // Keys unpack with the axes swapped, so with ShortestDistance 10 key 3007 lands at
                // (70, 0, 30) from this object. Cubes are spawned even when the walk did not
                // finish.
                Vector2 _v2 = new CMatrix().GetV2(row.Key);
                GameObject cube = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>("Local/Prefabs/Cube"), Vector3.zero, Quaternion.identity);

                cube.name = ChildName;

                // On the unparented cube, localPosition is its world position, and assigning
                // parent keeps it.
                cube.transform.localPosition = new Vector3(_v2.x * ShortestDistance, 0, _v2.y * ShortestDistance) + transform.position;
                cube.transform.parent = transform;

                cube.GetComponent<CubeColor>().Init(row.Value.color);
            }
        }

        public Vector2 GetEndV2()
        {
            return CMM.GetEndV2();
        }
        public string GetUnique()
        {
            return CMM.GetCCUnique();
        }

        public void AddDataLogic()
        {
            // This runs only for a finished walk and consumes the flag, so a second call for the
            // same walk does nothing.
            if (CMM.GetCreateFlag())
            {
                CMM.SetCreateFlag();
            }
            else
            {
                return;
            }

            UnitMMDes TempDes = new UnitMMDes();
            TempDes.Width = CMM.GetW();
            TempDes.Lenght = CMM.GetL();
            TempDes.Lock = false;
            TempDes.Des = string.Empty;

             bool flag = true;
            Dictionary<int, UnitMMDes> TempMMList = TCEditorData.LoadJson_MMData();
            foreach (var row in TempMMList)
            {
                if (row.Value.Width == TempDes.Width && row.Value.Lenght == TempDes.Lenght)
                {
                    flag = false;
                    TempDes = row.Value;

                    break;
                }
            }
            if (flag)
            {
                TempMMList.Add(GameEditorData.GetMaxKey(new List<int>(TempMMList.Keys)) + 1, TempDes);
            }

            //Des
            UnitMMInfoData TempInfo = new UnitMMInfoData();

            // Paths are grouped by cell count, and a new group's CID is its position in ListData
            // plus one. Found entries are the loaded objects themselves, so edits here reach
            // TempMMList before it is saved.
            TempInfo.CCount = CMM.GetJunction();

            Debug.LogError("CCount=" + TempInfo.CCount);

            TempInfo.CID = 1;

            flag = true;
            int _key = 0;
            foreach (var row in TempDes.ListData)
            {
                if (row.CCount == TempInfo.CCount)
                {
                    flag = false;
                    TempInfo = row;
                    break;
                }
                _key++;
            }
            if (flag)
            {
                TempInfo.CID = _key + 1;
                TempDes.ListData.Add(TempInfo);
            }
            //Info
            UnitMMInfoList TempInfoList = new UnitMMInfoList();

            TempInfoList.CCID = 1;
            TempInfoList.CCData = CMM.GetCCData();
            TempInfoList.MUnique = CMM.GetCCUnique();
            TempInfoList.CCBoundary = CMM.GetCCBoundary();
            TempInfoList.Count = CMM.GetJunction();

            TempInfoList.CCWidth = CMM.GetW();
            TempInfoList.CCLength = CMM.GetL();

            flag = true;
            _key = 0;
            // A path whose unique ID is already listed is not added again; a new one gets a CCID
            // one past the existing count.
            foreach (var row in TempInfo.InfoList)
            {
                if (row.MUnique == TempInfoList.MUnique)
                {
                    flag = false;
                    break;
                }
                _key++;
            }
            if (flag)
            {
                TempInfoList.CCID = _key + 1;
                TempInfo.InfoList.Add(TempInfoList);
            }

            TCEditorData.SaveJson_Data(TempMMList);

            Debug.LogError("AddData Success.");

            // The second table maps the unique ID to the full path info and is written only when
            // the ID is new.
            Dictionary<string, UnitMMInfoList> TempDicInfoList = TCEditorData.LoadJson_MMSecondData();
            if (!TempDicInfoList.ContainsKey(TempInfoList.MUnique))
            {
                TempDicInfoList.Add(TempInfoList.MUnique, TempInfoList);
                TCEditorData.SaveJson_Data(TempDicInfoList);
                Debug.LogError("AddData2 Success.");
            }
        }
    }
