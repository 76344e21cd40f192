/*
 * Generates a random path across a grid of cells keyed by CMatrix indices, from one edge to
 * another, without the path touching itself. The constructor reads the grid size from the largest
 * key, SetRule fixes the start cell and the end side, and Logic walks cell by cell through NextV2.
 * Each visited cell is numbered and shaded from red to blue until V2_unilateral accepts the last
 * cell; otherwise the grid is reset and the walk retried. GetMatrix then serialises the visited
 * cells into a data string and a hash ID. The cell dictionary is the caller's own object, so all
 * marking shows up for the caller.
 */
using System.Collections.Generic;
using UnityEngine;

    public class CMatrixManager
    {

        /// <summary>
        /// These are the highest w and l coordinates, inclusive, so the grid has W + 1 by L + 1
        /// cells.
        /// </summary>
        private int W;
        private int L;

        private string CCData;
        private string CCUnique;

        private int maxIndex;

        private int startIndex;

        private Vector2 curV2;
        private Vector2 startV2;
        private Vector2 endV2;
        private int minMatrixJunction;
        private int maxMatrixJunction;
        /// <summary>
        /// This is the serial of the last marked cell; after a finished walk it equals the number
        /// of cells on the path, start included.
        /// </summary>
        private int curJunction;
        private CMRecognize intCMR;
        private Color StartColor;
        private Color EndColor;

        private bool CreateFinish;
        private bool CCBoundary;
        private CMatrixDiretion StartDirection;
        private CMatrixDiretion EndDirection;
        private CMRule rule;

        private float rColor;
        private float bColor;
        private float nodeColor;

        private int recursiveTime;
        private int curRecursive;

        /// <summary>
        /// Left and Right change y (the l coordinate) and Up and Down change x (w), so Down leads
        /// toward the x = 0 edge and Up toward x = W.
        /// </summary>
        private Dictionary<CMatrixDiretion, Vector2> Cross = new Dictionary<CMatrixDiretion, Vector2>
        {
            { CMatrixDiretion.Left,new Vector2(0,-1)},
            { CMatrixDiretion.Right,new Vector2(0,1) },
            { CMatrixDiretion.Up,new Vector2(1,0) },
            { CMatrixDiretion.Down,new Vector2(-1,0) }
        };

        private Dictionary<int, CMRecognize> MatrixDic = new Dictionary<int, CMRecognize>();

        public CMatrixManager(Dictionary<int, CMRecognize> _dic, CMRecognize _intCMR)
        {
            StartColor = Color.red;
            EndColor = Color.blue;
            recursiveTime = 2000;

            MatrixDic = _dic;
            intCMR = _intCMR;
            maxIndex = 0;
            // The start cell takes serial 1, so each step's serial follows on from it.
            curJunction = 1;
            //get _l & _W
            foreach (KeyValuePair<int, CMRecognize> _d in MatrixDic)
            {
                if (_d.Key > maxIndex)
                {
                    maxIndex = _d.Key;
                }
            }
            // This assumes a full rectangle starting at (0, 0): a 10 by 10 grid has max key 9009,
            // so W = 9 and L = 9.
            W = maxIndex / 1000;
            L = maxIndex % 1000;

            CreateFinish = false;
            CCBoundary = false;
        }

        public static void ClearConsole()
        {
            // Type.GetType yields null where UnityEditor.dll can't be loaded, so this works only
            // inside the editor.
            System.Type logEntries = System.Type.GetType("UnityEditorInternal.LogEntries,UnityEditor.dll");

            System.Reflection.MethodInfo clearConsoleMethod = logEntries.GetMethod("Clear", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            clearConsoleMethod.Invoke(null, null);
        }

        public void SetRule(CMRule _rule)
        {
            rule = _rule;

            minMatrixJunction = rule.MinMatrixJunction;
            maxMatrixJunction = rule.MaxMatrixJunction;
            // With MaxMatrixJunction 50, each step shifts 0.02 from red to blue.
            nodeColor = 1.0f / maxMatrixJunction;

            // x = 0, x = W, y = 0 and y = L are tested in that order, so a corner takes the first
            // side that matches.
            CMatrixDiretion startDir;
            if (rule.StartPos.x == 0)
            {
                startDir = CMatrixDiretion.Down;
            }
            else if (rule.StartPos.x == W)
            {
                startDir = CMatrixDiretion.Up;
            }
            else if (rule.StartPos.y == 0)
            {
                startDir = CMatrixDiretion.Left;
            }
            else if (rule.StartPos.y == L)
            {
                startDir = CMatrixDiretion.Right;
            }
            else
            {
                startDir = CMatrixDiretion.None;
            }

            // A border StartPos that isn't a corner is used as given, and the end side is drawn
            // from the other sides. Otherwise, including the default zero corner, a start is drawn
            // on rule.StartDirection's side and the end side comes from the rule.
            if (PosCheck(rule.StartPos))
            {
                Start(rule.StartPos);
                EndDiff(startDir);
            }
            else
            {
                Start(rule.StartDirection);
                End(rule.EndDirection);
            }
        }

        public void Start(CMatrixDiretion dir)
        {
            int _xRange = 0;
            int _yRange = 0;
            int _i = 0;
            StartDirection = dir;
            if (EndDirection == CMatrixDiretion.None)
            {
                EndDirection = CMatrixDiretion.Left;
            }
            switch (StartDirection)
            {
                case CMatrixDiretion.Left:
                    // Integer Random.Range excludes its upper bound, so the start falls in 1..W-1
                    // or 1..L-1 and is never a corner; with W = 9 that is 1 to 8.
                    _xRange = Random.Range(1, W);
                    _yRange = 0;
                    break;
                case CMatrixDiretion.Right:
                    _xRange = Random.Range(1, W);
                    _yRange = L;
                    break;
                case CMatrixDiretion.Up:
                    _xRange = W;
                    _yRange = Random.Range(1, L);
                    break;
                case CMatrixDiretion.Down:
                    _xRange = 0;
                    _yRange = Random.Range(1, L);
                    break;
            }
            // A direction outside the four cases leaves the start at (0, 0).
            _i = new CMatrix(_xRange, _yRange).GetIndex();
            startV2 = new Vector2(_xRange, _yRange);
            curV2 = new Vector2(startV2.x, startV2.y);
            rColor = 1.0f;
            bColor = 0.0f;
            curRecursive = 1;
            MatrixDic[_i].color = StartColor;
            // The start cell counts as visited, so the walk never steps back onto it.
            MatrixDic[_i].serialNum = 1;
            startIndex = _i;
         }

        /// <summary>
        /// 指定开始点
        /// </summary>
        public void Start(Vector2 v2)
        {
            int _i = 0;
            // There is no fallback here, so a position on no edge leaves StartDirection as it was.
            if (v2.x == 0)
            {
                StartDirection = CMatrixDiretion.Down;
            }
            else if (v2.x == W)
            {
                StartDirection = CMatrixDiretion.Up;
            }
            else if (v2.y == 0)
            {
                StartDirection = CMatrixDiretion.Left;
            }
            else if (v2.y == L)
            {
                StartDirection = CMatrixDiretion.Right;
            }
            _i = new CMatrix(v2).GetIndex();
            startV2 = new Vector2((int)v2.x, (int)v2.y);
            curV2 = new Vector2(startV2.x, startV2.y);
            rColor = 1.0f;
            bColor = 0.0f;
            curRecursive = 1;
            MatrixDic[_i].color = StartColor;
            MatrixDic[_i].serialNum = 1;
            startIndex = _i;
        }

        public void End(CMatrixDiretion dir)
        {
            EndDirection = dir;
            if (EndDirection == CMatrixDiretion.None)
            {
                EndDirection = CMatrixDiretion.Right;
            }
        }
        public void EndDiff(CMatrixDiretion diffDir)
        {
            // Every enum value except None and the start side is collected and one is picked
            // uniformly, so the end never lies on the start side.
            List<CMatrixDiretion> tempList = new List<CMatrixDiretion>();
            foreach (var _v in System.Enum.GetValues(typeof(CMatrixDiretion)))
            {
                if ((CMatrixDiretion)_v!= CMatrixDiretion.None)
                {
                    if ((CMatrixDiretion)_v != diffDir)
                    {
                        tempList.Add((CMatrixDiretion)_v);
                    }
                }
            }

            int _range = Random.Range(0, tempList.Count);
            EndDirection = tempList[_range];
        }

        /// <summary>
        /// 1、如果周围没有被走过的，随机选择，
        /// 2、如果周围有被走过的，判断这个可走的格子是否能继续走，如果都不能走，就不能走，如果有能走的，就能走
        /// </summary>
        private Vector2 NextV2(Vector2 _vw)
        {
            Dictionary<CMatrixDiretion, Vector2> TempDic = new Dictionary<CMatrixDiretion, Vector2>();
            Dictionary<CMatrixDiretion, Vector2> TempDic2 = new Dictionary<CMatrixDiretion, Vector2>();

            foreach (var _c in Cross)
            {
                Vector2 _v = _vw + _c.Value;
                int _i = new CMatrix(_v).GetIndex();
                if (MatrixDic.ContainsKey(_i))
                {
                    if (MatrixDic[_i].serialNum == 0)
                    {
                        TempDic.Add(_c.Key, _c.Value);
                    }
                }
            }
            // A candidate is dropped when any in-grid neighbour other than the current cell
            // already has a serial, or when it has no such neighbour; this keeps the path from
            // touching itself.
            foreach (var _c in TempDic)
            {
                int _count = 0;
                foreach (var _c2 in Cross)
                {
                    Vector2 _v = _vw + _c.Value + _c2.Value;
                    int _i = new CMatrix(_v).GetIndex();
                    // The current cell is always visited, so it is skipped, or it would rule out
                    // every candidate.
                    if (_v != _vw && MatrixDic.ContainsKey(_i))
                    {
                        _count++;
                        if (MatrixDic[_i].serialNum != 0)
                        {
                            _count = 0;
                            break;
                        }
                    }
                }
                if (_count == 0)
                {
                    TempDic2.Add(_c.Key, _c.Value);
                }
            }
            foreach (var _r in TempDic2)
            {
                if (TempDic.ContainsKey(_r.Key))
                {
                    TempDic.Remove(_r.Key);
                }
            }
            if (TempDic.Count > 0)
            {
                List<KeyValuePair<CMatrixDiretion, Vector2>> TempList = new List<KeyValuePair<CMatrixDiretion, Vector2>>();
                foreach (var _t in TempDic)
                {
                    TempList.Add(_t);
                }
                // Example: from (0, 5) on a fresh 10 by 10 grid, (1, 5), (0, 4) and (0, 6) all
                // survive and one is picked at random. The step is added to curV2, which equals
                // _vw in Logic, the only caller.
                Vector2 _v = TempList[Random.Range(0, TempList.Count)].Value;
                return new Vector2(curV2.x + _v.x, curV2.y + _v.y);
            }
            else
            {
                // No move: a cell outside the grid, since (0, 0) is a cell the walk may enter.
                return new Vector2(-1, -1);
            }
        }

        public void Logic()
        {
            // Start sets curRecursive to 1, so with the cap of 2000 at most 1999 walks run; after
            // that CreateFinish stays false.
            curRecursive++;
            if (curRecursive > recursiveTime)
            {
                Debug.LogError("Error Logic=" + curRecursive);
                return;
            }
             int _i = 0;
            Vector2 _v = Vector2.zero;
            // One attempt takes at most maxMatrixJunction steps and stops early at a dead end.
            for (_i = 0; _i < maxMatrixJunction; _i++)
            {
                _v = NextV2(curV2);
                if (_v == new Vector2(-1, -1))
                {
                    break;
                }
                else
                {
                    int _index = new CMatrix(_v).GetIndex();
                    curJunction++;
                    // Example with MaxMatrixJunction 50: the second cell gets colour (0.98, 0,
                    // 0.02) and serial 2.
                    rColor -= nodeColor;
                    bColor += nodeColor;
                    MatrixDic[_index].color = new Color(rColor, 0, bColor, 1);
                    MatrixDic[_index].serialNum = curJunction;

                    curV2 = new Vector2(_v.x, _v.y);

                    // Before the minimum length is reached, end-side border cells are passed
                    // through and the walk goes on.
                    if (curJunction >= minMatrixJunction)
                    {
                        if (V2_unilateral(_v))
                        {
                            break;
                        }
                    }
                }
            }
            // The last value of _v is tested, so a dead end, which leaves (-1, -1) there, always
            // counts as a failure.
            if (V2_unilateral(_v))
            {
                MatrixDic[startIndex].color = StartColor;
                CreateFinish = true;
                CCBoundary = true;
                endV2 = _v;
            }
            else
            {
                // On failure, the walk rewinds to the start and every cell is reset to a copy of
                // the template.
                curV2 = new Vector2(startV2.x, startV2.y);
                rColor = 1.0f;
                bColor = 0.0f;
                curJunction = 1;

                // The copies are built first and written in a second loop, because assigning
                // through the indexer while enumerating the same dictionary can invalidate the
                // enumerator.
                Dictionary<int, CMRecognize> tempDic = new Dictionary<int, CMRecognize>();
                foreach (var row in MatrixDic)
                {
                    tempDic.Add(row.Key, new CMRecognize().Clone(intCMR));
                }
                foreach (var _d in tempDic)
                {
                    MatrixDic[_d.Key] = _d.Value;
                }
                MatrixDic[startIndex].color = StartColor;
                MatrixDic[startIndex].serialNum = 1;
                // Each retry is a nested call, so stack depth grows with the number of failed
                // attempts.
                Logic();
            }
        }

        public void SplitPoint()
        {
        }
        public Vector2 GetEndV2()
        {
            return endV2;
        }
        /// <summary>
        /// Rebuilds CCData and CCUnique on every call and returns the dictionary the constructor
        /// was given.
        /// </summary>
        public Dictionary<int, CMRecognize> GetMatrix()
        {
            GenerateData();
            return MatrixDic;
        }

        public void SetCreateFlag()
        {
            CreateFinish = false;
        }
        public bool GetCreateFlag()
        {
            return CreateFinish;
        }

        /// <summary>
        /// W and L are the highest coordinates, so adding 1 gives cell counts.
        /// </summary>
        public int GetW()
        {
            return W + 1;
        }
        public int GetL()
        {
            return L + 1;
        }
        public int GetJunction()
        {
            return curJunction;
        }

        public void GenerateData()
        {
            // Only cells with a nonzero serial are written, in dictionary order, as
            // "index*serial|..."; the start cell keeps the string non-empty, and Substring drops
            // the trailing '|'.
            string _data = string.Empty;
            foreach (var _row in MatrixDic)
            {
                if (_row.Value.serialNum != 0)
                {
                    _data += (_row.Key + "*" + _row.Value.serialNum + "|");
                }
            }
            CCData = _data.Substring(0, _data.Length - 1);
            // Equal data strings give equal IDs within one run.
            CCUnique = CCData.GetHashCode().ToString();
        }
        public string GetCCData()
        {
            return CCData;
        }
        public string GetCCUnique()
        {
            return CCUnique;
        }

        public bool GetCCBoundary()
        {
            return CCBoundary;
        }

        /// <summary>
        /// True表示符合条件
        /// </summary>
        private bool V2_unilateral(Vector2 v2)
        {
            // Returns true only for a cell on the end side that is neither a corner nor on the
            // start side. Example on a 10 by 10 grid from Left to Right: (4, 9) passes, while (4,
            // 0) and (9, 9) fail.
            switch (StartDirection)
            {
                case CMatrixDiretion.Left:
                    if (v2.y == 0 || (v2.x == 0 && v2.y == L) || (v2.x == W && v2.y == L))
                    {
                        return false;
                    }
                    break;
                case CMatrixDiretion.Right:
                    if ((v2.x == 0 && v2.y == 0) || (v2.x == W && v2.y == 0) || (v2.y == L))
                    {
                        return false;
                    }
                    break;
                case CMatrixDiretion.Up:
                    if ((v2.x == 0 && v2.y == 0) || (v2.x == 0 && v2.y == L) || (v2.x == W))
                    {
                        return false;
                    }
                    break;
                case CMatrixDiretion.Down:
                    if (v2.x == 0 || (v2.x == W && v2.y == L) || (v2.x == W && v2.y == 0))
                    {
                        return false;
                    }
                    break;
            }
            // If EndDirection equals StartDirection, no cell can pass, so every attempt fails
            // until the cap.
            switch (EndDirection)
            {
                case CMatrixDiretion.Left:
                    if (v2.y != 0)
                    {
                        return false;
                    }
                    break;
                case CMatrixDiretion.Right:
                    if (v2.y != L)
                    {
                        return false;
                    }
                    break;
                case CMatrixDiretion.Up:
                    if (v2.x != W)
                    {
                        return false;
                    }
                    break;
                case CMatrixDiretion.Down:
                    if (v2.x != 0)
                    {
                        return false;
                    }
                    break;
            }

            return PosCheck(v2);
        }

        private bool PosCheck(Vector2 v2)
        {
            // Corners fail first, then any other border cell passes: (0, 5) is true, while (0, 0)
            // and (4, 4) are false.
            if ((v2.x == 0 && v2.y == 0) || (v2.x == W && v2.y == 0) || (v2.x == 0 && v2.y == L) || (v2.x == W && v2.y == L))
            {
                return false;
            }
            if (v2.x == 0 || v2.x == W || v2.y == 0 || v2.y == L)
            {
                return true;
            }
            return false;
        }
    }
