// Stand-in for the game's server: a local HttpListener (127.0.0.1) answering the userDatas/fishes/gameLevels/gateway endpoints from small per-user state.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public class GameServer : IDisposable
{
    class Item { public int id, type, num, level = 1; public string style; }
    class Player
    {
        public string id, activityDate, signDate;
        public int diamonds = 100, tickets, strength = 100, best, rank, currentLevel = 1, nextItemId = 1;
        public int price = 20, priceType = 4;
        public List<Item> items = new List<Item>();
        public HashSet<string> signs = new HashSet<string>();          // signed dates yyyyMMdd
        public HashSet<string> allSignClaimed = new HashSet<string>(); // "yyyyMM:level"
        public Dictionary<int, int[]> levels = new Dictionary<int, int[]>(); // levelNo -> state, evaluation, num
        public List<Item> table;
    }
    class Code { public string code, owner; public int fishNo; public bool used; }
    class Reward { public string style, num, type; public Reward(string t, string s, string n) { type = t; style = s; num = n; } }

    static readonly string FishesJsonPath = Path.Combine(AppContext.BaseDirectory, "Resources", "json", "fishes.json");
    static readonly int[] AllSignDays = { 5, 10, 20 };
    static readonly Reward[] AllSignRewards = { new Reward("4", "diamonds", "50"), new Reward("14", "tickets", "30"), new Reward("4,14", "diamonds,tickets", "100,50") };
    const int CodePrice = 10, MaxCodes = 5, ActivityDiamonds = 30;

    readonly HttpListener listener = new HttpListener();
    readonly object gate = new object();
    readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
    readonly Dictionary<string, Code> codes = new Dictionary<string, Code>();
    readonly Dictionary<int, string> fishStyles = new Dictionary<int, string>();
    readonly Dictionary<int, int> levelFish = new Dictionary<int, int>();
    readonly Random random = new Random();
    static readonly JsonSerializerOptions JsonOpts = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public string BaseUrl { get; private set; }
    public Func<DateTime> Clock { get; set; } = () => DateTime.Now;

    public static GameServer Start(string baseUrl)
    {
        if (!baseUrl.EndsWith("/")) baseUrl += "/";
        GameServer s = new GameServer { BaseUrl = baseUrl };
        s.LoadFishes();
        s.listener.Prefixes.Add(baseUrl);
        s.listener.Start();
        Task.Run(s.AcceptLoop);
        return s;
    }

    // A base URL on 127.0.0.1 whose port nothing listens on yet (for a run's server, or one that is down).
    public static string FreeUrl()
    {
        var free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return "http://127.0.0.1:" + port + "/";
    }

    public void Dispose() { try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { } }

    void LoadFishes()
    {
        if (!File.Exists(FishesJsonPath)) return;
        try
        {
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FishesJsonPath));
            foreach (JsonElement f in doc.RootElement.EnumerateArray())
            {
                int id = Num(f, "id");
                if (fishStyles.ContainsKey(id)) continue;
                fishStyles[id] = f.TryGetProperty("style", out JsonElement st) ? st.ToString() : "fish" + id;
                int appear = Num(f, "appear");
                if (appear != 0 && !levelFish.ContainsKey(appear)) levelFish[appear] = id;
            }
        }
        catch (Exception) { fishStyles.Clear(); levelFish.Clear(); }
    }

    static int Num(JsonElement e, string key) => !e.TryGetProperty(key, out JsonElement v) ? 0
        : v.ValueKind == JsonValueKind.Number ? v.GetInt32() : int.TryParse(v.ToString(), out int n) ? n : 0;

    async Task AcceptLoop()
    {
        while (listener.IsListening)
        {
            HttpListenerContext ctx;
            try { ctx = await listener.GetContextAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() => Serve(ctx));
        }
    }

    void Serve(HttpListenerContext ctx)
    {
        int status = 200;
        string body;
        try
        {
            string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
            string basePath = new Uri(BaseUrl).AbsolutePath.TrimStart('/');
            if (path.StartsWith(basePath)) path = path.Substring(basePath.Length);
            string text;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) text = r.ReadToEnd();
            NameValueCollection form = HttpUtility.ParseQueryString(text);
            NameValueCollection query = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
            foreach (string k in query.AllKeys) if (k != null && form[k] == null) form[k] = query[k];
            lock (gate) body = Handle(path, form);
            if (body == null) { status = 404; body = "not found"; }
        }
        catch (Exception e) { status = 500; body = "server error: " + e.Message; }
        try
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = body.StartsWith("{") || body.StartsWith("[") ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
        catch (Exception) { }
    }

    static string Json(object o) => JsonSerializer.Serialize(o, JsonOpts);
    static int Int(NameValueCollection f, string k, int def = 0) => int.TryParse(f[k], out int n) ? n : def;

    string Handle(string path, NameValueCollection f)
    {
        if (path == "gateway_post_shell/" || path == "gateway_post_shell") return Gateway(f);
        Player p = GetPlayer(f["userId"] ?? "");
        switch (path)
        {
            case "userDatas/setDailyReward.html": return Json(SignInfo(p));
            case "userDatas/getDailyReward.html": return SignDay(p, Today(), 0);
            case "userDatas/fillSign.html": return SignDay(p, f["rewardDate"] ?? "", Int(f, "diamond", 50));
            case "userDatas/getAllSignReward.html": return AllSignReward(p, Int(f, "rewardLevel", -1));
            case "userDatas/setTurnTable.html": return Json(new Dictionary<string, object> { ["items"] = Table(p).Select(ItemJson).ToList(), ["price"] = p.price, ["priceType"] = p.priceType });
            case "userDatas/getRewardBox.html": return RewardBox(p, f);
            case "userDatas/updateDiamonds.html":
                {
                    int cost = Int(f, "diamonds");
                    if (cost < 0 || p.diamonds < cost) return Json(new { error = "1001" });
                    p.diamonds -= cost;
                    return Json(UserJson(p));
                }
            case "userDatas/getActivityReward.html":
                {
                    var r = new Dictionary<string, object>();
                    if (p.activityDate == Today()) r["error"] = "1003";
                    else { p.activityDate = Today(); p.diamonds += ActivityDiamonds; r["reward"] = ActivityDiamonds; }
                    r["user"] = UserJson(p);
                    return Json(r);
                }
            case "userDatas/checkStrength.html":
                {
                    int cost = Int(f, "type") == 0 ? 10 : 20;
                    var r = new Dictionary<string, object>();
                    if (p.strength < cost) r["error"] = "1004"; else p.strength -= cost;
                    r["strength"] = p.strength;
                    r["user"] = UserJson(p);
                    return Json(r);
                }
            case "userDatas/getFish.html": return LevelBox(p, Int(f, "levelNo", 1));
            case "userDatas/comitScores.html":
                {
                    int scores = Int(f, "scores");
                    bool newBest = scores > p.best;
                    if (newBest) p.best = scores;
                    p.rank = 1 + players.Values.Count(o => o.best > p.best);
                    return Json(new Dictionary<string, object> { ["scores"] = scores, ["best"] = p.best, ["newBest"] = newBest, ["rank"] = p.rank, ["user"] = UserJson(p) });
                }
            case "userDatas/payment.html": return "continue"; // nothing confirms a payment: unpaid
            case "gameLevels/comitLevels.html": return CommitLevel(p, Int(f, "levelNo", 1), Int(f, "levelState"), Int(f, "levelEvaluation"));
            case "fishes/createCode.html": return CreateCode(p, Int(f, "fishNo", -1));
            case "fishes/getFish.html": return RedeemCode(p, (f["code"] ?? "").Trim().ToUpperInvariant());
            case "fishes/surplus_fishes_code.html":
                return Json(codes.Values.Where(c => c.owner == p.id && !c.used).Select(c => new Dictionary<string, object> { ["fish_code"] = c.code, ["style"] = c.fishNo }).ToList());
        }
        return null;
    }

    Player GetPlayer(string id) => players.TryGetValue(id, out Player p) ? p : (players[id] = new Player { id = id });

    string Today() => Clock().ToString("yyyyMMdd");

    Dictionary<string, object> UserJson(Player p)
    {
        DateTime now = Clock();
        return new Dictionary<string, object>
        {
            ["user_id"] = p.id, ["login_id"] = p.id, ["pwd"] = "", ["nickname"] = "", ["limit_strength"] = false,
            ["strength_ceiling"] = 100, ["strength"] = p.strength, ["strength_time"] = now.ToString("yyyy-MM-dd HH:mm:ss"),
            ["rank"] = p.rank, ["scores"] = p.best, ["diamonds"] = p.diamonds, ["current_level"] = p.currentLevel, ["level_lock"] = true, // the game decides which level it locks
            ["bubbles"] = "4", ["item_cols"] = 4, ["buyRevive"] = false, ["revive_time"] = "", ["revice_num"] = 0,
            ["update_time"] = now.ToString("yyyy-MM-dd HH:mm:ss"), ["pic"] = "", ["sign_date"] = p.signDate ?? "",
            ["sign_in_times"] = p.signs.Count, ["sign_days"] = SignDaysInRow(p), ["un_sign_days"] = UnsignedDays(p),
            ["getHoliday"] = false, ["gold"] = 0, ["tickets"] = p.tickets
        };
    }

    Dictionary<string, object> ItemJson(Item i) => new Dictionary<string, object>
    { ["id"] = i.id, ["user_id"] = "", ["item_type"] = i.type, ["item_style"] = i.style, ["num"] = i.num, ["item_level"] = i.level };

    Dictionary<string, object> OwnedItemJson(Player p, Item i) { var d = ItemJson(i); d["user_id"] = p.id; return d; }

    List<Dictionary<string, object>> ItemsJson(Player p) => p.items.Select(i => OwnedItemJson(p, i)).ToList();

    string FishStyle(int fishNo) => fishStyles.TryGetValue(fishNo, out string s) ? s : "fish" + fishNo;

    Item AddItem(Player p, int type, string style, int num)
    {
        Item it = p.items.FirstOrDefault(i => i.type == type && i.style == style);
        if (it == null) { it = new Item { id = p.nextItemId++, type = type, style = style }; p.items.Add(it); }
        it.num += num;
        return it;
    }

    // Applies a reward given as parallel comma lists of type ids, styles (fish: fish id) and amounts.
    void Give(Player p, Reward r)
    {
        string[] types = r.type.Split(','), styles = r.style.Split(','), nums = r.num.Split(',');
        for (int i = 0; i < types.Length; i++)
        {
            int type = int.Parse(types[i]), num = int.Parse(nums[i]);
            if (type == 4) p.diamonds += num;
            else if (type == 14) p.tickets += num;
            else if (type == 1) AddItem(p, 1, FishStyle(int.Parse(styles[i])), num);
            else if (type == 2) AddItem(p, 2, "laji_" + styles[i], num);
            else AddItem(p, type, styles[i], num);
        }
    }

    // ---- daily sign-in ----
    Reward DayReward(int day)
    {
        if (day % 7 == 0)
        {
            int fishNo = fishStyles.Count == 0 ? day / 7 : fishStyles.Keys.OrderBy(k => k).ElementAt((day / 7 - 1) % fishStyles.Count);
            return new Reward("1", fishNo.ToString(), "1");
        }
        return day % 2 == 1 ? new Reward("4", "diamonds", (10 + day).ToString()) : new Reward("14", "tickets", "5");
    }

    int SignedThisMonth(Player p) { string m = Today().Substring(0, 6); return p.signs.Count(d => d.StartsWith(m)); }

    int UnsignedDays(Player p)
    {
        DateTime now = Clock();
        int n = 0;
        for (int d = 1; d < now.Day; d++) if (!p.signs.Contains(now.ToString("yyyyMM") + d.ToString("00"))) n++;
        return n;
    }

    int SignDaysInRow(Player p)
    {
        DateTime d = Clock().Date;
        if (!p.signs.Contains(d.ToString("yyyyMMdd"))) d = d.AddDays(-1);
        int n = 0;
        while (p.signs.Contains(d.ToString("yyyyMMdd"))) { n++; d = d.AddDays(-1); }
        return n;
    }

    // -1 claimed, 1 claimable, 0 not reached yet
    int AllSignState(Player p, int level)
    {
        if (p.allSignClaimed.Contains(Today().Substring(0, 6) + ":" + level)) return -1;
        return SignedThisMonth(p) >= AllSignDays[level] ? 1 : 0;
    }

    Dictionary<string, object> AllSignJson(Player p, int level) => new Dictionary<string, object> { ["rewardLevel"] = level, ["state"] = AllSignState(p, level) };

    // The record the panel shows next: the first level not yet claimed (the last one once all are claimed).
    Dictionary<string, object> CurrentAllSign(Player p)
    {
        for (int l = 0; l < AllSignDays.Length; l++) if (AllSignState(p, l) != -1) return AllSignJson(p, l);
        return AllSignJson(p, AllSignDays.Length - 1);
    }

    Dictionary<string, object> SignRecord(Player p, string date) => new Dictionary<string, object>
    { ["id"] = int.Parse(date.Substring(6)), ["state"] = p.signs.Contains(date) ? 1 : 0, ["sign_date"] = date };

    Dictionary<string, object> SignInfo(Player p)
    {
        DateTime now = Clock();
        string month = now.ToString("yyyyMM");
        int days = DateTime.DaysInMonth(now.Year, now.Month);
        var daily = new List<object>();
        for (int d = 1; d <= days; d++)
        {
            Reward r = DayReward(d);
            daily.Add(new Dictionary<string, object> { ["id"] = d, ["rewardStyle"] = r.style, ["rewardNum"] = r.num, ["typeId"] = r.type, ["reward_date"] = month + d.ToString("00") });
        }
        var allSigns = new List<object>();
        for (int l = 0; l < AllSignDays.Length; l++)
            allSigns.Add(new Dictionary<string, object> { ["rewardLevel"] = l, ["rewardStyle"] = AllSignRewards[l].style, ["rewardNum"] = AllSignRewards[l].num, ["typeId"] = AllSignRewards[l].type, ["days"] = AllSignDays[l] });
        return new Dictionary<string, object>
        {
            ["dailyReward"] = daily,
            ["dailySignRecords"] = p.signs.Where(s => s.StartsWith(month)).OrderBy(s => s).Select(s => SignRecord(p, s)).ToList(),
            ["allSignRecords"] = Enumerable.Range(0, AllSignDays.Length).Select(l => AllSignJson(p, l)).ToList(),
            ["dailyAllSigns"] = allSigns,
            ["currentSignRecord"] = SignRecord(p, Today()),
            ["user"] = UserJson(p)
        };
    }

    // Signs one day of this month: today for free (cost 0), an earlier missed day for `cost` diamonds.
    string SignDay(Player p, string date, int cost)
    {
        string today = Today();
        string error = null;
        bool valid = date.Length == 8 && int.TryParse(date, out _) && date.Substring(0, 6) == today.Substring(0, 6)
            && string.CompareOrdinal(date, today) <= 0 && int.Parse(date.Substring(6)) >= 1;
        if (cost > 0 && date == today) valid = false;
        if (!valid) error = "1006";
        else if (p.signs.Contains(date)) error = "1005";
        else if (p.diamonds < cost) error = "1001";
        else
        {
            p.diamonds -= cost;
            p.signs.Add(date);
            if (p.signDate == null || string.CompareOrdinal(date, p.signDate) > 0) p.signDate = date;
            Give(p, DayReward(int.Parse(date.Substring(6))));
        }
        var r = new Dictionary<string, object>();
        if (error != null) r["error"] = error;
        r["user"] = UserJson(p);
        r["dailySignRecord"] = SignRecord(p, valid ? date : today);
        r["allSignRecord"] = CurrentAllSign(p);
        r["items"] = ItemsJson(p);
        return Json(r);
    }

    string AllSignReward(Player p, int level)
    {
        var r = new Dictionary<string, object>();
        if (level < 0 || level >= AllSignDays.Length) { r["error"] = "1007"; level = 0; }
        else if (AllSignState(p, level) != 1) r["error"] = "1007";
        else { p.allSignClaimed.Add(Today().Substring(0, 6) + ":" + level); Give(p, AllSignRewards[level]); }
        r["allSignRecord"] = AllSignJson(p, level);
        r["user"] = UserJson(p);
        r["items"] = ItemsJson(p);
        return Json(r);
    }

    // ---- turntable and reward boxes ----
    List<Item> Table(Player p)
    {
        int[] nums = { 5, 20, 100, 3, 10, 30 }; // three diamond prizes, three ticket prizes
        return p.table ??= nums.Select((n, i) => new Item { id = i + 1, type = i < 3 ? 4 : 14, style = i < 3 ? "diamonds" : "tickets", num = n }).ToList();
    }

    string RewardBox(Player p, NameValueCollection f)
    {
        bool paid = (f["style"] ?? "tb") == "tb";
        int price = Int(f, "price", p.price), priceType = Int(f, "priceType", p.priceType);
        if (paid)
        {
            if (price < 0) price = 0;
            if (priceType == 14) { if (p.tickets < price) return Json(new { error = "1008" }); p.tickets -= price; }
            else { if (p.diamonds < price) return Json(new { error = "1001" }); p.diamonds -= price; }
            p.price = Math.Min(price + 10, 100); // each draw makes the next one dearer
            p.priceType = priceType;
        }
        List<Item> table = Table(p);
        Item prize = table[random.Next(table.Count)];
        Give(p, new Reward(prize.type.ToString(), prize.style, prize.num.ToString()));
        return Json(new Dictionary<string, object> { ["items"] = ItemJson(prize), ["price"] = p.price, ["priceType"] = p.priceType, ["user"] = UserJson(p) });
    }

    // Quick-play box of a level: its fish the first time, afterwards its fish or rubbish at random.
    string LevelBox(Player p, int levelNo)
    {
        int fishNo = levelFish.TryGetValue(levelNo, out int id) ? id : (fishStyles.Count > 0 && !fishStyles.ContainsKey(levelNo) ? fishStyles.Keys.Min() : levelNo);
        bool first = !p.levels.ContainsKey(levelNo) || p.levels[levelNo][2] == 0;
        if (!p.levels.ContainsKey(levelNo)) p.levels[levelNo] = new int[3];
        p.levels[levelNo][2]++;
        Item it = first || random.Next(2) == 0 ? AddItem(p, 1, FishStyle(fishNo), 1) : AddItem(p, 2, "laji_" + (1 + random.Next(3)), 1);
        return Json(OwnedItemJson(p, it));
    }

    string CommitLevel(Player p, int levelNo, int state, int evaluation)
    {
        if (!p.levels.TryGetValue(levelNo, out int[] l)) { l = new int[3]; p.levels[levelNo] = l; }
        l[0] = Math.Max(l[0], state);
        l[1] = Math.Max(l[1], evaluation);
        if (state >= 2 && levelNo + 1 > p.currentLevel) p.currentLevel = levelNo + 1;
        var level = new Dictionary<string, object>
        {
            ["id"] = levelNo, ["user_id"] = p.id, ["level_state"] = l[0], ["level_evaluation"] = l[1], ["level_no"] = levelNo,
            ["item_style"] = FishStyle(levelFish.TryGetValue(levelNo, out int fishNo) ? fishNo : levelNo), ["num"] = l[2]
        };
        return Json(new Dictionary<string, object> { ["gameLevels"] = level, ["user"] = UserJson(p) });
    }

    // ---- fish codes ----
    string CreateCode(Player p, int fishNo)
    {
        if (fishNo < 0 || (fishStyles.Count > 0 && !fishStyles.ContainsKey(fishNo))) return Json(new { error = "1002" });
        if (p.diamonds < CodePrice) return Json(new { error = "1001" });
        if (codes.Values.Count(c => c.owner == p.id && !c.used) >= MaxCodes) return Json(new { error = "1002" });
        p.diamonds -= CodePrice;
        Item own = p.items.FirstOrDefault(i => i.type == 1 && i.style == FishStyle(fishNo));
        if (own != null && own.num > 0) own.num--;
        const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        string code;
        do code = new string(Enumerable.Range(0, 8).Select(_ => chars[random.Next(chars.Length)]).ToArray());
        while (codes.ContainsKey(code));
        codes[code] = new Code { code = code, owner = p.id, fishNo = fishNo };
        return Json(new Dictionary<string, object> { ["fish_code"] = code, ["style"] = fishNo, ["user"] = UserJson(p), ["items"] = ItemsJson(p) });
    }

    string RedeemCode(Player p, string code)
    {
        if (!codes.TryGetValue(code, out Code c) || c.used) return Json(new { codeError = true });
        c.used = true;
        Give(p, new Reward("1", c.fishNo.ToString(), "1"));
        var fishCode = new Dictionary<string, object> { ["fish_code"] = c.code, ["item_type"] = "1", ["style"] = c.fishNo.ToString(), ["num"] = "1", ["item_level"] = "1" };
        return Json(new Dictionary<string, object> { ["codeError"] = false, ["fishCode"] = fishCode, ["user"] = UserJson(p), ["items"] = ItemsJson(p) });
    }

    // ---- gateway: Method=Post, bind=[{"fun":..,"args":{..},"get":[[path..],..]}, ..] -> one result per call ----
    string Gateway(NameValueCollection f)
    {
        if (!"post".Equals(f["Method"], StringComparison.OrdinalIgnoreCase)) return Json(new { error = "bad method" });
        JsonDocument doc;
        try { doc = JsonDocument.Parse(f["bind"] ?? ""); } catch (JsonException) { return Json(new { error = "bad bind" }); }
        var results = new List<object>();
        using (doc)
        {
            if (doc.RootElement.ValueKind != JsonValueKind.Array) return Json(new { error = "bad bind" });
            foreach (JsonElement call in doc.RootElement.EnumerateArray())
            {
                string fun = call.TryGetProperty("fun", out JsonElement fe) ? fe.ToString() : "";
                JsonElement args = call.TryGetProperty("args", out JsonElement a) ? a : default;
                if (fun != "loginMember") { results.Add(new Dictionary<string, object> { ["fun"] = fun, ["error"] = "unknown fun" }); continue; }
                int seq = args.ValueKind == JsonValueKind.Object ? Num(args, "seq_id") : 0;
                var data = new Dictionary<string, object>
                {
                    ["skey"] = Guid.NewGuid().ToString("N").Substring(0, 16), ["seq_id"] = seq,
                    ["code"] = args.ValueKind == JsonValueKind.Object ? Num(args, "code") : 0
                };
                var res = new Dictionary<string, object> { ["fun"] = fun, ["result"] = 0, ["data"] = data };
                if (call.TryGetProperty("get", out JsonElement get) && get.ValueKind == JsonValueKind.Array)
                    res["get"] = get.EnumerateArray().Select(pathEl => Pick(res, pathEl)).ToList();
                results.Add(res);
            }
        }
        return Json(results);
    }

    static object Pick(object node, JsonElement path)
    {
        foreach (JsonElement key in path.EnumerateArray())
            node = node is Dictionary<string, object> d && d.TryGetValue(key.ToString(), out object v) ? v : null;
        return node;
    }
}
