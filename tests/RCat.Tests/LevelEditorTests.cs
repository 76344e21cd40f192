/*
 * Tests the level editor. ShowEditor draws a 10 by 10 cube grid and stores a path layout, and
 * ShowEditorManager chains stored layouts into areas. DrawEditorManager and DrawEditor redraw
 * stored data, and TCEditorData adds, saves and reloads each JSON table. The last tests drive
 * CMatrixManager, the path generator, on grids built by Grid, decoding each cell key as x = key /
 * 1000 and y = key % 1000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelEditorTests : EngineTest
{
    [Fact]
    public void PathGeneratorDrawsCubesAndStoresTheLayout()
    {
        ShowEditor editor = new GameObject("Area").AddComponent<ShowEditor>();
        // InitAction draws 100 child cubes with a material and saves a layout of at least 36
        // steps, keyed by the editor's unique id, in both MM tables.
        editor.InitAction();

        Assert.Equal(100, editor.transform.childCount);
        Assert.NotNull(editor.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial);
        UnitMMDes size = TCEditorData.LoadJson_MMData()[1];
        Assert.Equal(10, size.Width);
        UnitMMInfoList layout = size.ListData[0].InfoList[0];
        Assert.Equal(editor.GetUnique(), layout.MUnique);
        Assert.True(layout.Count >= 36);
        Assert.Equal(layout.CCData, TCEditorData.LoadJson_MMSecondData()[layout.MUnique].CCData);

        // CleanChild is set before Clean, which then removes every child.
        editor.CleanChild = true;
        editor.Clean();
        Assert.Equal(0, editor.transform.childCount);
    }

    [Fact]
    public void ChainBuilderAppendsAreasThatNameStoredLayouts()
    {
        // Builds up to three areas through BuildChain and reads back the saved chain.
        UnitMMThirdDes chain = BuildChain(3);
        Dictionary<string, UnitMMInfoList> layouts = TCEditorData.LoadJson_MMSecondData();
        string[] areas = chain.Data.Split('|');
        // Count is one more than the number of areas, e.g. Data "a|b" goes with Count 3.
        Assert.Equal(areas.Length + 1, chain.Count);
        for (int i = 0; i < areas.Length; i++)
        {
            // Each area is "y*x*unique*serial".
            string[] parts = areas[i].Split('*');
            Assert.Equal(4, parts.Length);
            Assert.True(layouts.ContainsKey(parts[2]));
            Assert.Equal(i + 1, int.Parse(parts[3]));
        }
        // The object named HLP holds one child per area.
        Assert.Equal(areas.Length, GameObject.Find("HLP").transform.childCount);

        // The origin slot is taken from the start: a chain that turns back to it, or an end cell
        // on no edge, is refused.
        ShowEditorManager manager = new GameObject("Slots").AddComponent<ShowEditorManager>();
        manager.InitMatrixArea();
        Assert.True(manager.CheckMatrixObj(new Vector2(5, 9)));
        Assert.False(manager.CheckMatrixObj(new Vector2(5, 0)));
        Assert.False(manager.CheckMatrixObj(new Vector2(5, 5)));
    }

    [Fact]
    public void ChainViewerDrawsEveryStoredArea()
    {
        UnitMMThirdDes chain = BuildChain(2);
        Dictionary<string, UnitMMInfoList> layouts = TCEditorData.LoadJson_MMSecondData();

        DrawEditorManager viewer = new GameObject("Viewer").AddComponent<DrawEditorManager>();
        // SetInfo draws one child per area, and each child holds the 100 cells of its layout.
        viewer.SetInfo(chain, layouts);

        int areas = chain.Data.Split('|').Length;
        Assert.Equal(areas, viewer.transform.childCount);
        Assert.Equal(100, viewer.transform.GetChild(0).childCount);

        // Field 2 of the first area is its layout's unique key.
        UnitMMInfoList layout = layouts[chain.Data.Split('|')[0].Split('*')[2]];
        DrawEditor single = new GameObject("One").AddComponent<DrawEditor>();
        single.SetInfo(layout);
        // MatrixDic is DrawEditor's non-public cell map; its largest serialNum equals the layout's
        // Count, so every step of the path is marked.
        Dictionary<int, CMRecognize> grid = Get<Dictionary<int, CMRecognize>>(single, "MatrixDic");
        Assert.Equal(100, grid.Count);
        Assert.Equal(layout.Count, grid.Values.Max(c => c.serialNum));
    }

    [Fact]
    public void EditorTablesAddSaveAndLoadEveryTable()
    {
        // Each table goes through AddJson, an optional edit, SaveJson_Data and a reload, so every
        // table type is round-tripped.
        Dictionary<int, UnitLLDes> ll = TCEditorData.LoadJson_LLData();
        TCEditorData.AddJson(ref ll);
        ll[1].Level = "3";
        TCEditorData.SaveJson_Data(ll);
        Assert.Equal("3", TCEditorData.LoadJson_LLData()[1].Level);

        Dictionary<int, UnitTCDes> tc = TCEditorData.LoadJson_TCData();
        // TC ids are numbered against TMaxID, and entry 1001 reloads with a single level.
        TCEditorData.AddJson(ref tc, TCEditorData.TMaxID);
        TCEditorData.SaveJson_Data(tc);
        Assert.Single(TCEditorData.LoadJson_TCData()[1001].Level);

        Dictionary<int, UnitSSDes> ss = TCEditorData.LoadJson_SSData();
        TCEditorData.AddJson(ref ss);
        TCEditorData.SaveJson_Data(ss);
        Assert.Single(TCEditorData.LoadJson_SSData()[1].Level);

        Dictionary<int, UnitPPDes> pp = TCEditorData.LoadJson_PPData();
        TCEditorData.AddJson(ref pp);
        pp[1].Path = "a/b";
        TCEditorData.SaveJson_Data(pp);
        Assert.Equal("a/b", TCEditorData.LoadJson_PPData()[1].Path);

        Dictionary<int, UnitMMDes> mm = TCEditorData.LoadJson_MMData();
        TCEditorData.AddJson(ref mm);
        mm[1].ListData.Add(new UnitMMInfoData { CCount = 5 });
        TCEditorData.SaveJson_Data(mm);
        Assert.Equal(10, TCEditorData.LoadJson_MMData()[1].Lenght);
        // An empty layout list loads as one blank layout.
        Assert.Equal(string.Empty, TCEditorData.LoadJson_MMData()[1].ListData[0].InfoList[0].CCData);

        Dictionary<int, UnitMMThirdDes> third = TCEditorData.LoadJson_MMThirdData();
        TCEditorData.AddJson(ref third);
        TCEditorData.SaveJson_Data(third);
        Assert.Equal(10, TCEditorData.LoadJson_MMThirdData()[1].InterDis);

        // SaveJson_Node reads the scene's UnitRoad objects into a TT entry.
        Dictionary<int, UnitTTDes> tt = TCEditorData.LoadJson_TTData();
        TCEditorData.AddJson(ref tt);
        // Builds the hierarchy SaveJson_Node reads: a road container holding "12_Road" with
        // BaseData 7, and a prop container holding "30 Coin" and a Decor child with no BaseBase,
        // which gives no node.
        GameObject road = new GameObject(TCEditorData.UnitRoad);
        GameObject roadItem = new GameObject(TCEditorData.PrefabRoadItem);
        roadItem.transform.parent = road.transform;
        GameObject piece = new GameObject("12_Road");
        piece.AddComponent<BaseBase>().BaseData = 7;
        piece.transform.parent = roadItem.transform;
        // Set after parenting, so the piece sits at world (1, 2, 3), which GetPosition must return
        // after Init.
        piece.transform.position = new Vector3(1, 2, 3);
        GameObject propItem = new GameObject(TCEditorData.PrefabPropItem);
        propItem.transform.parent = road.transform;
        GameObject prop = new GameObject("30 Coin");
        prop.AddComponent<BaseBase>();
        prop.transform.parent = propItem.transform;
        new GameObject("Decor").transform.parent = propItem.transform;

        TCEditorData.SaveJson_Node(1, ref tt);
        TCEditorData.SaveJson_Data(tt);
        List<UnitTTInfoData> nodes = TCEditorData.LoadJson_TTData()[1].ListData;
        Assert.Equal(new[] { 12, 30 }, nodes.Select(n => n.CID));
        Assert.Equal(7, nodes[0].BaseData);
        nodes[0].Init();
        Assert.Equal(new Vector3(1, 2, 3), nodes[0].GetPosition());
    }

    [Fact]
    public void AddJsonNumbersNewIdsFromTheLargestKeyUnderMax()
    {
        Dictionary<int, UnitMMThirdDes> third = new Dictionary<int, UnitMMThirdDes>
        {
            { 1, new UnitMMThirdDes() }, { 5, new UnitMMThirdDes { Data = "x" } }, { 2500, new UnitMMThirdDes() }
        };
        // Of keys 1, 5 and 2500, the new id comes out as 6, so 2500 is not counted; entry 6 copies
        // 5's Data but is a separate object.
        TCEditorData.AddJson(ref third, TCEditorData.TMaxID);
        Assert.Equal("x", third[6].Data);
        Assert.NotSame(third[5], third[6]);

        // Every table's new entry is a copy of the largest, and editing it leaves that one as it was.
        Dictionary<int, UnitLLDes> ll = new Dictionary<int, UnitLLDes> { { 1, new UnitLLDes { Des = "a", Level = "1" } } };
        TCEditorData.AddJson(ref ll);
        ll[2].Level = "2";
        Assert.Equal("1", ll[1].Level);
        Dictionary<int, UnitSSDes> ss = new Dictionary<int, UnitSSDes> { { 1, new UnitSSDes() } };
        ss[1].Level.Add(new SpawnDataLevel { UnitID = 3 });
        TCEditorData.AddJson(ref ss);
        ss[2].Level[0].UnitID = 4;
        ss[2].Level.Add(new SpawnDataLevel());
        // Assert.Single returns the only element, so entry 1 still holds one level with UnitID 3:
        // the copy has its own list and items.
        Assert.Equal(3, Assert.Single(ss[1].Level).UnitID);
        Dictionary<int, UnitPPDes> pp = new Dictionary<int, UnitPPDes> { { 1, new UnitPPDes { Path = "a" } } };
        TCEditorData.AddJson(ref pp);
        pp[2].Path = "b";
        Assert.Equal("a", pp[1].Path);
        Dictionary<int, UnitTTDes> tt = new Dictionary<int, UnitTTDes> { { 1, new UnitTTDes { Des = "a" } } };
        TCEditorData.AddJson(ref tt);
        tt[2].Des = "b";
        Assert.Equal("a", tt[1].Des);

        Dictionary<int, UnitTCDes> tc = null;
        // A null dictionary is created with first id 1001; the second call copies 1001 into 1002,
        // whose level list is separate.
        TCEditorData.AddJson(ref tc, TCEditorData.TMaxID);
        Assert.Equal(new[] { 1001 }, tc.Keys);
        tc[1001].Level.Add(new UnitDataLevel { Hp = 5 });
        TCEditorData.AddJson(ref tc, TCEditorData.TMaxID);
        tc[1002].Level[0].Hp = 6;
        Assert.Equal(5, tc[1001].Level[0].Hp);
        // With only key 5 above the cap 4, GetMaxKey gives 0.
        Assert.Equal(0, GameEditorData.GetMaxKey(new List<int> { 5 }, 4));
    }

    [Fact]
    public void PathRunsFromOneBorderToAnotherWithSerialsThatStepByOne()
    {
        // Path generation is random, so the checks are repeated over 20 runs.
        for (int run = 0; run < 20; run++)
        {
            Dictionary<int, CMRecognize> grid = Grid(10, 10);
            CMatrixManager cmm = new CMatrixManager(grid, new CMRecognize());
            // In the checks below, start Left shows up as y = 0 and end Up as x = 9, both away
            // from the corners (1 to 8), with 20 to 50 cells.
            cmm.SetRule(new CMRule { MinMatrixJunction = 20, MaxMatrixJunction = 50, StartDirection = CMatrixDiretion.Left, EndDirection = CMatrixDiretion.Up });
            cmm.Logic();
            Assert.True(cmm.GetCreateFlag());

            Dictionary<int, Vector2> bySerial = new Dictionary<int, Vector2>();
            Vector2 start = Vector2.zero;
            foreach (KeyValuePair<int, CMRecognize> cell in cmm.GetMatrix())
            {
                Vector2 v = new Vector2(cell.Key / 1000, cell.Key % 1000);
                // The start cell is the one coloured red; every path cell has a non-zero serial.
                if (cell.Value.color == Color.red) start = v;
                if (cell.Value.serialNum != 0) bySerial.Add(cell.Value.serialNum, v);
            }
            Assert.Equal(start, bySerial[1]);
            Assert.Equal(0, start.y);
            Assert.InRange(start.x, 1, 8);
            Vector2 end = cmm.GetEndV2();
            Assert.Equal(9, end.x);
            Assert.InRange(end.y, 1, 8);
            Assert.Equal(end, bySerial[cmm.GetJunction()]);
            // Serials run exactly from 1 to GetJunction (Add throws on a duplicate), and
            // consecutive cells are one step apart, so the path never jumps.
            Assert.Equal(Enumerable.Range(1, cmm.GetJunction()), bySerial.Keys.OrderBy(k => k));
            for (int k = 1; k < cmm.GetJunction(); k++)
                Assert.Equal(1, Math.Abs(bySerial[k].x - bySerial[k + 1].x) + Math.Abs(bySerial[k].y - bySerial[k + 1].y));
        }
    }

    [Fact]
    public void FailedWalkIsRetriedFromTheStartCellUntilTheLimit()
    {
        Dictionary<int, CMRecognize> grid = Grid(4, 4);
        CMatrixManager cmm = new CMatrixManager(grid, new CMRecognize());
        // A 4 by 4 grid has 16 cells, so a 30-cell path never fits and every retry fails.
        cmm.SetRule(new CMRule { MinMatrixJunction = 30, MaxMatrixJunction = 30, StartPos = new Vector2(0, 2) });
        cmm.Logic();

        Assert.False(cmm.GetCreateFlag());
        // After the last reset only the start cell is marked, as the retries began from it.
        Assert.Equal(new[] { 2 }, grid.Where(c => c.Value.serialNum != 0).Select(c => c.Key));
        Assert.Equal(1, grid[2].serialNum);
        Assert.Equal(Color.red, grid[2].color);
    }

    /// <summary>
    /// Setting Draw starts chain drawing; two seconds of loop let it finish before entry 1 of the
    /// third table is read.
    /// </summary>
    private static UnitMMThirdDes BuildChain(int maxCount)
    {
        ShowEditorManager manager = new GameObject("Chain").AddComponent<ShowEditorManager>();
        manager.MaxCount = maxCount;
        manager.Draw = true;
        PlayerLoop.Run(2f);
        return TCEditorData.LoadJson_MMThirdData()[1];
    }

    private static Dictionary<int, CMRecognize> Grid(int width, int length)
    {
        Dictionary<int, CMRecognize> grid = new Dictionary<int, CMRecognize>();
        for (int i = 0; i < width; i++)
            for (int j = 0; j < length; j++)
                grid.Add(new CMatrix(i, j).GetIndex(), new CMRecognize(new Color(0, 1, 1, 1), 0));
        return grid;
    }
}
