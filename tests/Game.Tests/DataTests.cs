/*
 * Checks the game's config loaders against the shipped resource tables and against small tables
 * written in place for a single test. The loaders covered are the CSV readers behind
 * CfgCollectorManager, the group tables, the XML-backed ConfigDataT maps, the JSON tip lists,
 * GameCommand.GetValue, XMLUtil and the ObjectLoader resource wrappers. WithTables overwrites
 * files under Application.dataPath/Resources and calls Player.Reset before and after the body. It
 * then puts back or deletes each file it wrote, so every later test sees the shipped data.
 * InCulture swaps CultureInfo.CurrentCulture for one body, so a test can show that decimal points
 * in table text are read the same under a comma-decimal culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class DataTests : EngineTest
{
    [Fact]
    public void CsvReadersGiveTheRowsOfTheirFiles()
    {
        // The EngineTest constructor clears every singleton, so a test that reads the readers has
        // to call LoadCfg itself before taking Instance.
        CfgCollectorManager.Instance.LoadCfg();
        CfgCollectorManager cfg = CfgCollectorManager.Instance;

        Assert.Equal("Prefabs/GameScene/Item/Prop/Coin", cfg.pItemCfgReader.GetData(1).pResPath);
        Assert.Equal("Obstacle", cfg.pItemCfgReader.GetData(2).pType);
        // Id 9 has no row in the shipped item table, and the reader answers null rather than
        // throwing.
        Assert.Null(cfg.pItemCfgReader.GetData(9));
        Assert.Equal("Materials/RoadSnow", cfg.pMaterialCfgReader.GetData(2).pResPath);
        Assert.Equal("Road02", cfg.pRoadCfgReader.GetData(2).pName);
        Assert.Equal("Rock01", cfg.pSceneryCfgReader.GetData(2).pName);
        // Background rows are looked up by their name text, not by a numeric id.
        EnvironmentBackgroundCfgUnit forest = cfg.pEnvironmentBackgroundCfgReader.GetData("Forest");
        Assert.True(forest.pUseFog);
        // The expected colour shows fog components are read on a 0 to 255 scale and divided by
        // 255, with alpha 1: a component of 128 becomes 128/255, about 0.502.
        Assert.Equal(new Color(1f, 128f / 255, 0f, 1f), forest.fogColor);
        Assert.False(cfg.pEnvironmentBackgroundCfgReader.GetData("Desert").pUseFog);
        // Index 1 is the second action of the boss's enter list.
        Assert.Equal(0.5f, cfg.pBossLogicEnterCfgReader.GetData(1).enterActionList[1].timeKey);
        Assert.Equal(2, cfg.pBossLogicStandCfgReader.GetData(1).logicList.Count);

        // The group tables are singletons of their own, apart from CfgCollectorManager; each entry
        // of group 1 carries a position, a scale and free text parsed from one table cell.
        List<ItemContentStru> items = ItemGroupData.Instance.GetContentList(1);
        Assert.Equal(2, items.Count);
        Assert.Equal(new Vector3(2, 1, 0), items[1].pos);
        Assert.Equal("gold", items[1].otherInfo);
        Assert.Equal(new Vector3(2, 2, 2), SceneryGroupData.Instance.GetContentList(1)[1].scale);
        Assert.Equal(2, RoadGroupData.Instance.GetContentList(1).Count);
        // Section ids come back as strings, in table order.
        Assert.Equal(new List<string> { "101", "102", "103" }, LevelConfig.Instance.GetSectionIDList(1));
        Assert.Equal("Desert", LevelConfig.Instance.GetBackground(2));
        Assert.Equal("SuperGun", RoleNumberData.Instance.GetName(3101));
        Assert.Equal(31012, RoleNumberData.Instance.GetPlayerIconId(3101));
    }

    [Fact]
    public void CsvReadersFindRowsByTheirIdColumn()
    {
        // The replacement tables use ids unlike the shipped ones, so a hit on 5, 7, 4 or 9 can
        // only come from the Id column and not from a row's position.
        WithTables(() =>
        {
            CfgCollectorManager.Instance.LoadCfg();
            CfgCollectorManager cfg = CfgCollectorManager.Instance;
            Assert.Equal("Coin", cfg.pItemCfgReader.GetData(5).pName);
            // Row 2 follows a blank line in the item text, so a blank line does not end the table.
            Assert.Equal("Obstacle", cfg.pItemCfgReader.GetData(2).pType);
            // Id 1 exists in the shipped item table but not in this text, so no earlier rows
            // survive the reload.
            Assert.Null(cfg.pItemCfgReader.GetData(1));
            Assert.Equal("Road07", cfg.pRoadCfgReader.GetData(7).pName);
            Assert.Equal("M/Snow", cfg.pMaterialCfgReader.GetData(4).pResPath);
            Assert.Equal("Rock01", cfg.pSceneryCfgReader.GetData(9).pName);
            // A usefog cell of 1 reads as true.
            Assert.True(cfg.pEnvironmentBackgroundCfgReader.GetData("Snow").pUseFog);
        },
        "Data/Config/Level/ObjectConfig/ItemConfig.csv", "Id,type,name,path\r\n5,Prop,Coin,P/Coin\r\n\r\n2,Obstacle,Rock,P/Rock\r\n",
        "Data/Config/Level/ObjectConfig/RoadConfig.csv", "Id,changeSkin,name,path\r\n7,,Road07,P/Road07\r\n",
        "Data/Config/Level/ObjectConfig/MaterialConfig.csv", "Id,path\r\n4,M/Snow\r\n",
        "Data/Config/Level/ObjectConfig/SceneryConfig.csv", "Id,name,path\r\n9,Rock01,P/Rock01\r\n",
        "Data/Config/Level/EnvironmentBackgroundConfig/EnvironmentBackgroundConfig.csv", "Id,name,path,usefog,fogcolor\r\n3,Snow,P/Snow,1,0*0*255\r\n");
    }

    [Fact]
    public void GroupTablesRefreshFromTheirChangedFiles()
    {
        // Shipped group 1 holds two entries in each of the three tables before their files change.
        Assert.Equal(2, ItemGroupData.Instance.GetContentList(1).Count);
        Assert.Equal(2, SceneryGroupData.Instance.GetContentList(1).Count);
        Assert.Equal(2, RoadGroupData.Instance.GetContentList(1).Count);
        // The refresh runs under de-DE, where the decimal separator is a comma. The expected 2.5,
        // 0.5 and 1.5 therefore show that the points in the content cells are parsed independently
        // of the current culture.
        WithTables(() => InCulture("de-DE", () =>
        {
            // Each table rereads its file here. A cell such as 3^2.5*0*0^0*0*0*1 holds one entry:
            // its ^ separated parts give an id, then a position whose * separated parts are (2.5,
            // 0, 0), then a trailing group that the test does not check.
            ItemGroupData.Instance.RefreshData();
            SceneryGroupData.Instance.RefreshData();
            RoadGroupData.Instance.RefreshData();
            // Assert.Single also checks that each group now holds exactly one entry.
            Assert.Equal(new Vector3(2.5f, 0, 0), Assert.Single(ItemGroupData.Instance.GetContentList(1)).pos);
            Assert.Equal(new Vector3(0, 0.5f, 0), Assert.Single(SceneryGroupData.Instance.GetContentList(1)).pos);
            Assert.Equal(new Vector3(1.5f, 0, 0), Assert.Single(RoadGroupData.Instance.GetContentList(1)).pos);
        }),
        "Data/Config/Level/ItemGroupConfig/ItemGroupConfig.csv", "Id,Content\r\n1,3^2.5*0*0^0*0*0*1\r\n",
        "Data/Config/Level/SceneryGroupConfig/SceneryGroupConfig.csv", "Id,Content\r\n1,2^0*0.5*0^0*0*0*1\r\n",
        "Data/Config/Level/RoadGroupConfig/RoadGroupConfig.csv", "Id,Content\r\n1,1^1.5*0*0^0*0*0*1\r\n");
        // WithTables has put the shipped files back by now, and a second refresh brings group 1
        // back to two entries for the tests that follow.
        ItemGroupData.Instance.RefreshData();
        SceneryGroupData.Instance.RefreshData();
        RoadGroupData.Instance.RefreshData();
        Assert.Equal(2, ItemGroupData.Instance.GetContentList(1).Count);
    }

    /// <summary>
    /// Runs body while the tables at the given Resources paths (path, text, path, text ...) hold the given text, then puts the shipped files back.
    /// </summary>
    private static void WithTables(Action body, params string[] pathsAndTexts)
    {
        // Holds each file's shipped bytes, or null when no file was there, so the finally block
        // knows whether to write the bytes back or delete the file.
        var shipped = new Dictionary<string, byte[]>();
        // Arguments come in path, text pairs, so the loop steps by two.
        for (int i = 0; i < pathsAndTexts.Length; i += 2)
        {
            // Paths take the same form CsvTable is given, relative to the Resources folder.
            string file = Path.Combine(Application.dataPath, "Resources", pathsAndTexts[i]);
            shipped[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
            File.WriteAllText(file, pathsAndTexts[i + 1]);
        }
        Player.Reset();
        // The finally block runs even when an assertion in body throws, so a failing test does not
        // leave its tables behind.
        try { body(); }
        finally
        {
            foreach (var pair in shipped)
                if (pair.Value == null) File.Delete(pair.Key); else File.WriteAllBytes(pair.Key, pair.Value);
            Player.Reset();
        }
    }

    private static void InCulture(string name, Action body)
    {
        // The culture is put back in finally; tests never run in parallel (EngineTest's assembly
        // attribute), so no other test sees de-DE meanwhile.
        CultureInfo saved = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(name);
        try { body(); }
        finally { CultureInfo.CurrentCulture = saved; }
    }

    [Fact]
    public void XmlTablesAreKeyedByTheirFirstElement()
    {
        // ConfigDataT<T>.dataMap is a static map from each record's key to its parsed object.
        Assert.Equal("Prefabs/GameScene/Boss/Boss01", ConfigDataT<BossData>.dataMap[1].path);
        Assert.Equal(3.5f, ConfigDataT<BossData>.dataMap[1].height);
        DL2ActivityData egg = ConfigDataT<DL2ActivityData>.dataMap[2];
        Assert.Equal(5, egg.needEgg);
        // getItem and percentage show that one XML value can be read as a dictionary of ints or as
        // a list of ints.
        Assert.Equal(1, egg.getItem[30002]);
        Assert.Equal(new List<int> { 50, 30, 20 }, ConfigDataT<DL0ActivityData>.dataMap[3].percentage);
        Assert.Equal(12, ConfigDataT<DL1ActivityData>.dataMap.Count);
        Assert.StartsWith("A phone", ConfigDataT<DLPropData>.dataMap[30001].tips);
    }

    [Fact]
    public void EveryResourceTheTablesAndSpriteSetsNameShips()
    {
        // Checks that the resource paths the tables name resolve to shipped assets, not just that
        // the rows parse.
        CfgCollectorManager.Instance.LoadCfg();
        CfgCollectorManager cfg = CfgCollectorManager.Instance;
        foreach (string name in new[] { "Forest", "Desert" })
            Assert.NotNull(ObjectLoader.LoadGameObject(cfg.pEnvironmentBackgroundCfgReader.GetData(name).pResPath));
        foreach (int id in new[] { 1, 2 })
            Assert.NotNull(ObjectLoader.LoadMaterial(cfg.pMaterialCfgReader.GetData(id).pResPath));
        Assert.NotNull(ObjectLoader.GetSpriteBySpriteHolder(ConfigDataT<BossData>.dataMap[1].headIconPath));
        Assert.NotNull(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/btnBgYellow"));
        // Each DL1 slot keeps propId as text; after int.Parse it has to be a key of the prop
        // table, which ties the two XML tables together.
        foreach (DL1ActivityData slot in ConfigDataT<DL1ActivityData>.dataMap.Values)
            Assert.Contains(int.Parse(slot.propId), ConfigDataT<DLPropData>.dataMap.Keys);

        SpriteSomeThing.Instance.Init();
        // Reflection walks every public field of SpriteSomeThing; after Init none may be null, and
        // field.Name becomes the failure message.
        foreach (System.Reflection.FieldInfo field in typeof(SpriteSomeThing).GetFields())
            Assert.True(field.GetValue(SpriteSomeThing.Instance) != null, field.Name);
        // None of these loads may have logged an error.
        Assert.Equal(0, Player.ErrorCount);
    }

    /// <summary>
    /// Row type for the XMLUtil round trip; its id property becomes the key of the dictionary
    /// LoadXML returns, as the assertions on loaded.Keys expect.
    /// </summary>
    public class SavedRow
    {
        public int id { get; set; }
        public string name { get; set; }
        public List<int> stars { get; set; }
        public Dictionary<int, int> props { get; set; }
    }

    [Fact]
    public void XmlUtilSavesAListAndLoadsItBack()
    {
        string path = Path.Combine(Application.persistentDataPath, "rows.xml");
        // The first name holds <, >, & and quotes, so the round trip checks escaping; the second
        // row has an empty list and an empty dictionary.
        var rows = new List<SavedRow>
        {
            new SavedRow { id = 4, name = "a<b> & \"c\"", stars = new List<int> { 1, 2 }, props = new Dictionary<int, int> { { 20004, 5 }, { 20005, 1 } } },
            new SavedRow { id = 9, name = "b", stars = new List<int>(), props = new Dictionary<int, int>() },
        };
        XMLUtil.SaveXMLList(path, rows);

        Dictionary<int, SavedRow> loaded = XMLUtil.LoadXML<SavedRow>(path, true);
        // Keys come back in the order the rows were saved.
        Assert.Equal(new[] { 4, 9 }, loaded.Keys);
        Assert.Equal(rows[0].name, loaded[4].name);
        Assert.Equal(new List<int> { 1, 2 }, loaded[4].stars);
        Assert.Equal(5, loaded[4].props[20004]);
        Assert.Empty(loaded[9].props);
        // A file that does not exist loads as an empty dictionary instead of throwing.
        Assert.Empty(XMLUtil.LoadXML<SavedRow>(path + ".missing"));

        // SavePublicXMLList writes each row as an item element carrying its values as attributes;
        // reading the name back unescaped must give the exact text saved.
        XMLUtil.SavePublicXMLList(path, rows);
        Assert.Equal(rows[0].name, XDocument.Load(path).Root.Element("item").Attribute("name").Value);
        // Truncated XML loads as an empty dictionary, and LoadXML logs a line naming itself and
        // the row type.
        File.WriteAllText(path, "<root><record><id>1</id>");
        Assert.Empty(XMLUtil.LoadXML<SavedRow>(path, true));
        Assert.True(Logged("LoadXML SavedRow"));
    }

    /// <summary>
    /// Worked cases: 2.5 to int gives 2 and 3.5 to long gives 4, which fits rounding half to even;
    /// 200 still fits a byte; a type GetValue does not handle, such as DateTime, yields null.
    /// </summary>
    [Theory]
    [InlineData("3.0", typeof(int), 3)]
    [InlineData("2.5", typeof(int), 2)]
    [InlineData("3.5", typeof(long), 4L)]
    [InlineData("0", typeof(bool), false)]
    [InlineData("false", typeof(bool), true)]
    [InlineData("1.25", typeof(float), 1.25f)]
    [InlineData("200", typeof(byte), (byte)200)]
    [InlineData("x", typeof(string), "x")]
    [InlineData("x", typeof(DateTime), null)]
    public void GetValueConvertsConfigText(string text, Type type, object expected)
    {
        Assert.Equal(expected, GameCommand.GetValue(text, type));
    }

    [Fact]
    public void GetValueReadsCompositeValuesAndRejectsBadOnes()
    {
        // Three components give a Color whose alpha is 1.
        Assert.Equal(new Color(1, 0.5f, 0, 1), GameCommand.GetValue("1,0.5,0", typeof(Color)));
        Assert.Equal(new Quaternion(0, 0, 0, 1), GameCommand.GetValue("0,0,0,1", typeof(Quaternion)));
        // Entries split on |, a key from its value on :, and list items on *, so 2:b*c becomes key
        // 2 with the list b, c.
        var map = (Dictionary<int, List<string>>)GameCommand.GetValue("1:a|2:b*c", typeof(Dictionary<int, List<string>>));
        Assert.Equal(new List<string> { "b", "c" }, map[2]);
        // A value out of the byte range throws OverflowException instead of wrapping around.
        Assert.Throws<OverflowException>(() => GameCommand.GetValue("300", typeof(byte)));
        // A bad dictionary entry is not skipped; the call throws, and the error arrives wrapped in
        // TargetInvocationException, the wrapper reflection puts around an exception from a member
        // it invokes.
        Assert.Throws<System.Reflection.TargetInvocationException>(() => GameCommand.GetValue("1:a|1.0:b", typeof(Dictionary<int, string>)));
    }

    [Fact]
    public void CsvHeaderRowsAndBlankRowsAreNotData()
    {
        // The shipped scenery table has two data rows with ids 1 and 2, and an unknown id reads as
        // an empty string, not null.
        var table = new CsvTable("Data/Config/Level/ObjectConfig/SceneryConfig.csv");
        Assert.Equal(2, table.GetDataRow());
        Assert.Equal(new List<int> { 1, 2 }, table.pIDList);
        Assert.Equal("Tree01", table.Get("name", 1));
        Assert.Equal(string.Empty, table.Get("name", 7));

        // The text repeats its header after a blank line. Three data rows with ids 1, 5 and 7 show
        // that the repeated header and the blank lines are dropped and that ids stay in file
        // order.
        WithTables(() =>
        {
            table = new CsvTable("Data/Config/Level/ObjectConfig/Rows.csv");
            Assert.Equal(3, table.GetDataRow());
            Assert.Equal(new List<int> { 1, 5, 7 }, table.pIDList);
            Assert.Equal("c", table.Get("name", 7));
        }, "Data/Config/Level/ObjectConfig/Rows.csv", "Id,name\r\n1,a\r\n\r\nId,name\r\n\r\n5,b\r\n7,c\r\n");
    }

    /// <summary>
    /// Thin IData subclass, so the test can load any table path and read a cell by column name and
    /// id.
    /// </summary>
    private class CsvTable : IData
    {
        public CsvTable(string path)
        {
            InitData(path);
        }

        public string Get(string column, int id)
        {
            return GetProperty(column, id);
        }
    }

    [Fact]
    public void GlobalTunablesComeFromTheirRowsByExactName()
    {
        // The table is read under de-DE, so the expected 3.5 shows the value is parsed with a
        // decimal point.
        InCulture("de-DE", GameCommand.GetDLGameGlobalData);
        DLGameGlobalData data = SingletonNoMono<DLGameGlobalData>.Instance;

        Assert.Equal(3.5f, data.rebornUISliderTime);
        Assert.Equal("x", data.skillPropAddString);
        // maxRMBtoexchange stays the text of its cell and is not converted to a number.
        Assert.Equal("100", data.maxRMBtoexchange);
    }

    [Fact]
    public void XmlNodePathsWalkKeysAndListIndexes()
    {
        // XMLNode takes key and value pairs through a collection initializer, and XMLNodeList
        // holds nodes in push order.
        var item = new XMLNode { { "name", "second" } };
        var list = new XMLNodeList();
        list.Push(new XMLNode { { "name", "first" } });
        list.Push(item);
        var root = new XMLNode { { "item", list } };

        // A path splits on >, and a numeric segment indexes a list: item gives the list, 1 its
        // second node, name that node's value.
        Assert.Equal("second", root.GetValue("item>1>name"));
        Assert.Same(item, root.GetNode("item>1"));
        Assert.Same(list, root.GetNodeList("item"));
        // An absent key gives null rather than throwing.
        Assert.Null(root.GetValue("missing"));
        // Pop returns the node pushed last.
        Assert.Same(item, list.Pop());
    }

    [Fact]
    public void JsonTablesGiveTheFirstTipFirstThenOthers()
    {
        // The first GetTip returns the tip starting "Swipe up" with first set; twenty more calls
        // never return it and always clear first, so it is given once per reader.
        var tips = new LoadingTipsCfgReader();
        tips.LoadCfg();
        bool first;
        Assert.StartsWith("Swipe up", tips.pList.GetTip(out first));
        Assert.True(first);
        for (int i = 0; i < 20; i++)
        {
            Assert.DoesNotContain("Swipe up", tips.pList.GetTip(out first));
            Assert.False(first);
        }

        OnlineCtlCfgReader.Instance.LoadCfg();
        Assert.Equal("860000000000001", OnlineCtlCfgReader.Instance.mList.IMEI);
    }

    [Fact]
    public void AssetsLoadThroughTheirWrappers()
    {
        // By default LoadGameObject returns a wrapper holding a live instance of the prefab, named
        // like the prefab.
        ResGameObject prefab = ObjectLoader.LoadGameObject("Prefabs/ScreenEffect/SE_Win");
        Assert.Equal("SE_Win", prefab.pGameObject.name);
        GameObject instance = prefab.pGameObject;
        prefab.Destroy();
        Frames(1);
        // The check is == null rather than Assert.Null: a destroyed UnityEngine.Object compares
        // equal to null through its overloaded operator while the reference is still set.
        Assert.True(instance == null);
        Assert.Null(ObjectLoader.LoadGameObject("Prefabs/None"));
        // Passing false gives a wrapper without an instance, and Destroy still has to be callable
        // on it.
        ResGameObject template = ObjectLoader.LoadGameObject("Prefabs/ScreenEffect/SE_Win", false);
        Assert.Null(template.pGameObject);
        template.Destroy();

        ResTexture2D texture = ObjectLoader.LoadTexture2D("Image/Blank");
        Assert.Equal(4, texture.pTexture.width);
        texture.Destroy();
        ResSprite sprite = ObjectLoader.LoadSprite("Image/Blank");
        Assert.NotNull(sprite.pSprite);
        sprite.Destroy();
        ResTextAsset text = ObjectLoader.LoadTextAsset("Data/Json/LoadingTips/LoadingTips");
        Assert.Contains("tipsList", text.pText.text);
        text.Destroy();
        // GetSpriteBySpriteHolder finds btnBgBlue but not Image/Blank, even though LoadSprite
        // found a sprite at that path, so only paths it can find through a sprite holder resolve.
        Assert.NotNull(ObjectLoader.GetSpriteBySpriteHolder("Image/CommonIcon/btnBgBlue"));
        Assert.Null(ObjectLoader.GetSpriteBySpriteHolder("Image/Blank"));

        var parent = new GameObject("Parent").transform;
        parent.position = new Vector3(3, 0, 0);
        // The child is parented under parent and sits at the parent's world position (3, 0, 0).
        Transform child = GameCommand.InstantiatePrefab("Prefabs/ScreenEffect/SE_Dash", parent);
        Assert.Same(parent, child.parent);
        Assert.Equal(new Vector3(3, 0, 0), child.position);
        Assert.Null(GameCommand.InstantiatePrefab("Prefabs/None", parent));
        Assert.Equal("ui/main", GameCommand.GetFilePathWithoutExtention("ui/main.prefab"));
    }

    [Fact]
    public void SmallHelpersKeepTheirRules()
    {
        // GetDetails returns the same cached object for the same section id, and AddDeactivity
        // turns off an entry that was added before.
        SectionDetail detail = SectionDetailsCache.Instance.GetDetails("101");
        detail.AddDetails(1);
        detail.AddDetails(2);
        detail.AddDeactivity(2);
        Assert.True(detail.IsActivity(1));
        Assert.False(detail.IsActivity(2));
        Assert.Same(detail, SectionDetailsCache.Instance.GetDetails("101"));

        // RandomData hands back one of the records in the endless-mode map.
        Assert.Contains(EndlessModeData.RandomData(), ConfigDataT<EndlessModeData>.dataMap.Values);

        var glyph = new BMGlyph();
        // Setting kerning for 65 twice keeps the last value, -3, and a character never set reads
        // as 0.
        glyph.SetKerning(65, -2);
        glyph.SetKerning(65, -3);
        glyph.SetKerning(66, 1);
        Assert.Equal(-3, glyph.GetKerning(65));
        Assert.Equal(1, glyph.GetKerning(66));
        Assert.Equal(0, glyph.GetKerning(67));
    }
}
