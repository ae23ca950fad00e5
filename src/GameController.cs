/// <summary>
/// Runs the game's spawning loop along a track and tracks progress. Each frame, unless a start
/// effect, pause or game over is flagged, Update raises the shared difficulty by distance, makes
/// nested random rolls to choose an obstacle or pickup, shows timed or score-based holograms, and
/// adds speed × frame time to both distance and score. Each spawn method builds a prefab, a
/// primitive or an empty parent, hangs it under a scene object found by the name "Bone" plus a
/// number, and attaches behaviour components with lane offsets. While a portal is active, only
/// score pickups appear, along a randomly wandering lane. GameMaterials only holds asset
/// references. HCPointsPlanePos moves its object sideways based on its parent renderer's depth
/// bounds.
/// </summary>
[System.Serializable]
public class GameController : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Absolute Time.time of the next obstacle/pickup roll. Start sets it 10 s ahead, and every
    /// branch of the roll sets it again 0.7–1.3 s ahead.
    /// </summary>
    private float timerCB;
    private float timerLS;
    /// <summary>
    /// During portal mode, the Time.time at which the next score pickup appears, every 0.5 s.
    /// </summary>
    private float timerIS;
    /// <summary>
    /// Time.time at which the next "end is near" hologram shows, drawn anew after each showing.
    /// </summary>
    private float timerHR;
    /// <summary>
    /// During portal mode, the time of the next lane step for pickups. It is never set before use,
    /// so the first portal frame steps at once.
    /// </summary>
    private float timerISRand;
    [System.NonSerialized]
    public static float distBeforeRT;
    private float timerH;
    private float timerRing;
    private float timerAntibonus;
    private float timerTonnel;
    private bool rtTrackReverse;
    private float trackAngleY;
    [System.NonSerialized]
    public static int ActivateAcceleration;
    private int flagAccelerationEffect;
    private float timerAccelerationEffectOn;
    private float timerAccelerationEffectOff;
    private float nowTime;
    /// <summary>
    /// Score threshold for the next congratulations hologram, checked against playerScore × 5. It
    /// starts at 100000 and rises by 100000 each time it is passed.
    /// </summary>
    private int scoreMeter;
    public UnityEngine.GameObject Polygon;
    public UnityEngine.Material AntiBonusMaterial1;
    public UnityEngine.Material AntiBonusMaterial2;
    public UnityEngine.Material BonusMaterialHammer;
    public UnityEngine.Material increaseScore1;
    public UnityEngine.Material increaseScore2;
    public UnityEngine.Material increaseScore5;
    public UnityEngine.Material increaseScore10;
    public UnityEngine.Material holoMatYourdead;
    public UnityEngine.Material holoMatGoodluck;
    public UnityEngine.Material holoMatSkulls;
    public UnityEngine.Material holoMatCongratulations;
    public UnityEngine.Material holoMatWaitForThePortal;
    public UnityEngine.Material holoMatTheEndIsNear;
    public UnityEngine.GameObject holoCongPrefab;
    public UnityEngine.GameObject holoPrefab;
    public UnityEngine.GameObject TonnelPrefab;
    public UnityEngine.GameObject RingPrefab;
    public UnityEngine.Material BlockMaterial;
    /// <summary>
    /// Shared slot that every CreateCube call overwrites. After a spawn it holds only the most
    /// recently built cube.
    /// </summary>
    private UnityEngine.GameObject cube;
    /// <summary>
    /// Distance at which difficulty next rises. It starts at 100 and moves forward by 250 each
    /// step.
    /// </summary>
    private int oldDistance;
    [System.NonSerialized]
    public static float cityColLerp;
    public UnityEngine.GameObject LaserStandHPrefab;
    public UnityEngine.GameObject LaserStandVPrefab;
    public UnityEngine.GameObject LaserStandHVPrefab;
    public UnityEngine.GameObject Portal;
    public UnityEngine.GameObject SkyTrack;
    public UnityEngine.GameObject blackHole;
    private UnityEngine.GameObject trackObj;
    private int ss = 1;
    /// <summary>
    /// Lane (x) and height (y) for portal-mode pickups. x starts at 0.5 and moves by ±1 inside
    /// [-3.5, 3.5], so it stays on half-integer lane centres.
    /// </summary>
    private UnityEngine.Vector2 vectorISBonus;
    
    /// <summary>
    /// Times each first spawn relative to the current time: obstacles after 10 s, tunnels after 5
    /// s, rings after 14 s. Resets the shared acceleration flag and score thresholds for a new run.
    /// </summary>
    public virtual void Start()
    {
        oldDistance = 100;
        timerCB = UnityEngine.Time.time + 10;
        timerIS = UnityEngine.Time.time + 10;
        timerLS = UnityEngine.Time.time + 10;
        // The int overload of Random.Range excludes its upper bound, so the first hologram comes
        // 120–959 s in.
        timerHR = UnityEngine.Time.time + UnityEngine.Random.Range(120, 960);
        distBeforeRT = 3100;
        timerH = UnityEngine.Time.time + 1.5f;
        timerAntibonus = UnityEngine.Time.time + 0.5f;
        timerTonnel = UnityEngine.Time.time + 5;
        timerRing = UnityEngine.Time.time + 14;
        rtTrackReverse = false;
        trackAngleY = 0;
        ActivateAcceleration = 0;
        flagAccelerationEffect = 0;
        timerAccelerationEffectOn = 0;
        timerAccelerationEffectOff = 0;
        vectorISBonus.x = 0.5f;
        // Finds the scene object by name once. The result stays null if the scene has no object
        // called "Track".
        trackObj = UnityEngine.GameObject.Find("Track");
        scoreMeter = 100000;
    }
    
    public virtual void Update()
    {
        // Every step below depends on this gate, including the distance and score accumulation at
        // the end. While any flag is set, the run is frozen.
        if ((!StaticVariables.startEff && !StaticVariables.paused && !StaticVariables.gameOver))
        {
            // Uses if, not while, so difficulty rises by at most one step per frame even after a
            // large distance jump. Example: distance 101 passes 100, difficulty goes up, and the
            // threshold becomes 350. Difficulty stops at 24.
            if ((!(StaticVariables.distance <= oldDistance)))
            {
                oldDistance += 250;
                if ((StaticVariables.difficulty < 24))
                {
                    StaticVariables.difficulty++;
                }
            }
            nowTime = UnityEngine.Time.time;
            // Each 1-in-n roll must pass for the kind to go higher. With int Range(1,5) giving
            // 1–4, the odds are: kind 0 is 3/4, kind 1 is 1/5, kind 2 is 1/40, kind 3 is 1/60, and
            // kinds 4 and 5 share 1/120. Kind 5 also needs the track not to be rotating.
            int obstacleKind = 0;
            // Normal obstacles are rolled only outside portal mode. The else branch feeds the
            // portal's stream of pickups instead.
            if ((!StaticVariables.portalActive))
            {
                if ((!(nowTime <= timerCB)))
                {
                    if ((UnityEngine.Random.Range(1, 5) == 1))
                    {
                        obstacleKind = 1;
                        if ((UnityEngine.Random.Range(1, 6) == 1))
                        {
                            obstacleKind = 2;
                            if ((UnityEngine.Random.Range(1, 3) == 1))
                            {
                                obstacleKind = 3;
                                if ((UnityEngine.Random.Range(1, 4) == 1))
                                {
                                    obstacleKind = 4;
                                    if (((UnityEngine.Random.Range(1, 3) == 1) && !StaticVariables.trackInRotation))
                                    {
                                        obstacleKind = 5;
                                    }
                                }
                            }
                        }
                    }
                    // Kind 0 is the light case. spawnKind is 0 with odds 2/3 (a one-row barrier of
                    // 1 or 2 blocks), 1 with odds 1/4 (antibonus), 2 with odds 1/12 × 10/11 (score
                    // pickup) and 3 with odds 1/132 (portal).
                    if ((obstacleKind == 0))
                    {
                        timerCB = (nowTime + UnityEngine.Random.Range(0.7f, 1.3f));
                        int spawnKind = 0;
                        if ((UnityEngine.Random.Range(1, 4) == 1))
                        {
                            spawnKind = 1;
                            if ((UnityEngine.Random.Range(1, 5) == 1))
                            {
                                spawnKind = 2;
                                if ((UnityEngine.Random.Range(1, 12) == 1))
                                {
                                    spawnKind = 3;
                                }
                            }
                        }
                        if ((spawnKind == 0))
                        {
                            CreateBarrier(UnityEngine.Random.Range(1, 3), 1);
                        }
                        if ((spawnKind == 1))
                        {
                            if ((UnityEngine.Random.Range(1, 10) == 1))
                            {
                                // Range(-3,4) gives -3…3, so subtracting 0.5 yields lane centres
                                // -3.5 to 2.5. Id 3, which uses the hammer material, is chosen 1
                                // time in 9. Otherwise the id is 1 or 2.
                                CreateAntibonus(3, new UnityEngine.Vector2((UnityEngine.Random.Range(-3, 4) - 0.5f), 0.5f));
                            }
                            else
                            {
                                CreateAntibonus(UnityEngine.Random.Range(1, 3), new UnityEngine.Vector2((UnityEngine.Random.Range(-3, 4) - 0.5f), 0.5f));
                            }
                        }
                        if ((spawnKind == 2))
                        {
                            // The tier climbs through 1-in-3, 1-in-4 and 1-in-3 rolls. Tier 1 has
                            // odds 2/3 and tier 4 has odds 1/36. CreateBonusIncreaseScore turns
                            // the tier into item ids 5–8.
                            int bonusTier = 1;
                            if ((UnityEngine.Random.Range(1, 4) == 1))
                            {
                                bonusTier = 2;
                                if ((UnityEngine.Random.Range(1, 5) == 1))
                                {
                                    bonusTier = 3;
                                    if ((UnityEngine.Random.Range(1, 4) == 1))
                                    {
                                        bonusTier = 4;
                                    }
                                }
                            }
                            CreateBonusIncreaseScore(bonusTier, new UnityEngine.Vector2((UnityEngine.Random.Range(-3, 4) - 0.5f), 0.5f));
                        }
                        if ((spawnKind == 3))
                        {
                            CreatePortal();
                            // Arguments are start time 0, stop position 56, and a second start
                            // time 3 s after the current level time.
                            CreateHologram(this.holoMatWaitForThePortal, 0, 56, (UnityEngine.Time.timeSinceLevelLoad + 3));
                        }
                    }
                    if ((obstacleKind == 1))
                    {
                        timerCB = (nowTime + UnityEngine.Random.Range(0.7f, 1.3f));
                        // More difficulty means more blocks and rows. Example: difficulty 10 gives
                        // 10 blocks over 2 rows (16 slots), and difficulty 13 gives 13 blocks over
                        // 3 rows (24 slots). Above 14, 12–15 blocks are spread over the 24 slots.
                        int blockCount = StaticVariables.difficulty;
                        int rowCount = 1;
                        if ((StaticVariables.difficulty > 5))
                        {
                            rowCount = 2;
                        }
                        if ((StaticVariables.difficulty > 12))
                        {
                            rowCount = 3;
                        }
                        if ((StaticVariables.difficulty > 14))
                        {
                            blockCount = UnityEngine.Random.Range(12, 16);
                        }
                        CreateBarrier(blockCount, rowCount);
                    }
                    if ((obstacleKind == 2))
                    {
                        timerCB = (nowTime + UnityEngine.Random.Range(0.7f, 1.3f));
                        CreateDynamicWaveBarrier(UnityEngine.Random.Range(2.0f, 3.5f), UnityEngine.Random.Range(2.0f, 5.0f));
                    }
                    if ((obstacleKind == 3))
                    {
                        timerCB = (nowTime + UnityEngine.Random.Range(0.7f, 1.3f));
                        int slideType = 0;
                        float maxSpeed = 0;
                        float minSpeed = 0;
                        // The checks run from loosest to tightest, so a later match overwrites an
                        // earlier one. Difficulty 20 gives type 3 at speed 4–5.5, 10 gives type 2,
                        // and 5 gives type 1. Difficulty is capped at 24, so the first check
                        // always matches.
                        if ((StaticVariables.difficulty < 25))
                        {
                            slideType = 3;
                            minSpeed = 4.0f;
                            maxSpeed = 5.5f;
                        }
                        if ((StaticVariables.difficulty < 17))
                        {
                            slideType = 2;
                            minSpeed = 2.0f;
                            maxSpeed = 3.5f;
                        }
                        if ((StaticVariables.difficulty < 9))
                        {
                            slideType = 1;
                            minSpeed = 1;
                            maxSpeed = 3.0f;
                        }
                        // One time in 4, the doubled variants 4–6 replace types 1–3. They split
                        // the cubes across two sides with different speed ranges.
                        if ((UnityEngine.Random.Range(1, 5) == 1))
                        {
                            if ((StaticVariables.difficulty < 25))
                            {
                                slideType = 6;
                                minSpeed = 3.0f;
                                maxSpeed = 5.0f;
                            }
                            if ((StaticVariables.difficulty < 17))
                            {
                                slideType = 5;
                                minSpeed = 2.0f;
                                maxSpeed = 3.0f;
                            }
                            if ((StaticVariables.difficulty < 9))
                            {
                                slideType = 4;
                                minSpeed = 1;
                                maxSpeed = 2.0f;
                            }
                        }
                        // slideType is also the number of cubes that CreateDynamicSlideBarrier
                        // builds.
                        CreateDynamicSlideBarrier(UnityEngine.Random.Range(minSpeed, maxSpeed), slideType);
                    }
                    if ((obstacleKind == 4))
                    {
                        timerCB = (nowTime + UnityEngine.Random.Range(0.7f, 1.3f));
                        // Speed is a float from 1 to 4. The int range 1–3 picks the horizontal,
                        // vertical or combined laser prefab.
                        CreateLaserStand(UnityEngine.Random.Range(1.0f, 4.0f), UnityEngine.Random.Range(1, 4));
                    }
                    if ((obstacleKind == 5))
                    {
                        timerCB = (nowTime + UnityEngine.Random.Range(0.7f, 1.3f));
                        CreateBlackHole();
                    }
                }
            }
            else
            {
                // Random walk of the pickup lane: one step left or right every 0.1–0.5 s, clamped
                // to the outer lanes. From 3.5, a +1 step is clamped back to 3.5.
                if ((!(timerISRand >= nowTime)))
                {
                    float laneStep = 0;
                    if ((UnityEngine.Random.Range(0, 2) == 0))
                    {
                        laneStep = -1;
                    }
                    else
                    {
                        laneStep = 1;
                    }
                    vectorISBonus.x = (vectorISBonus.x + laneStep);
                    vectorISBonus.y = 0.5f;
                    if ((!(vectorISBonus.x >= -3.5f)))
                    {
                        vectorISBonus.x = -3.5f;
                    }
                    if ((!(vectorISBonus.x <= 3.5f)))
                    {
                        vectorISBonus.x = 3.5f;
                    }
                    timerISRand = (nowTime + UnityEngine.Random.Range(0.1f, 0.5f));
                }
                // Spawns a pickup every half second at the lane's current value. The tier odds
                // here are 1-in-3 at every step, so higher tiers come more often than in normal
                // play.
                if ((!(timerIS >= nowTime)))
                {
                    timerIS = (nowTime + 0.5f);
                    int bonusTier = 1;
                    if ((UnityEngine.Random.Range(1, 4) == 1))
                    {
                        bonusTier = 2;
                        if ((UnityEngine.Random.Range(1, 4) == 1))
                        {
                            bonusTier = 3;
                            if ((UnityEngine.Random.Range(1, 4) == 1))
                            {
                                bonusTier = 4;
                            }
                        }
                    }
                    CreateBonusIncreaseScore(bonusTier, vectorISBonus);
                }
            }
            // The Space key spawns an antibonus on any running frame, whatever the timers say.
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space))
            {
                CreateAntibonus(UnityEngine.Random.Range(1, 3), new UnityEngine.Vector2((UnityEngine.Random.Range(-3, 4) - 0.5f), 0.5f));
            }
            if ((!(UnityEngine.Time.time <= this.timerHR)))
            {
                timerHR = (UnityEngine.Time.time + UnityEngine.Random.Range(120, 960));
                CreateHologram(this.holoMatTheEndIsNear, 0, 56, (UnityEngine.Time.timeSinceLevelLoad + 3));
            }
            // Example: a score of 20001 gives 100005, which is above 100000, so the holograms
            // show. The threshold then becomes 200000. Only one threshold is passed per frame.
            if ((!(StaticVariables.playerScore * 5 <= scoreMeter)))
            {
                CreateHologram(this.holoMatCongratulations, 0, 56, (UnityEngine.Time.timeSinceLevelLoad + 3));
                // Runs before scoreMeter is raised, so the score text shows the threshold just
                // passed. This hologram starts 3 s later, when the generic one hands over.
                CreateCongratulationsHologram((UnityEngine.Time.timeSinceLevelLoad + 3), 56, (UnityEngine.Time.timeSinceLevelLoad + 6));
                scoreMeter += 100000;
            }
            // Tunnel timers do not advance in portal mode. An overdue tunnel or ring therefore
            // spawns on the first frame after the portal ends.
            if ((!(nowTime <= timerTonnel) && !StaticVariables.portalActive))
            {
                timerTonnel = (nowTime + UnityEngine.Random.Range(5, 35));
                CreateTonnel();
            }
            if ((!(nowTime <= timerRing) && !StaticVariables.portalActive))
            {
                timerRing = (nowTime + UnityEngine.Random.Range(7, 14));
                CreateRing();
            }
            // Distance and score grow by the same speed × deltaTime, so a frame at speed 40
            // lasting 0.02 s adds 0.8 to each.
            StaticVariables.distance = (StaticVariables.distance + (StaticVariables.speed * UnityEngine.Time.deltaTime));
            StaticVariables.playerScore = (StaticVariables.playerScore + (StaticVariables.speed * UnityEngine.Time.deltaTime));
        }
    }
    
    /// <summary>
    /// Places a black hole under Bone15 with a random vertical lane offset. UpdateBonus receives
    /// the offset and rotation to use.
    /// </summary>
    public virtual void CreateBlackHole()
    {
        // The z of 1000 is replaced straight away, because PositionObject reparents the object and
        // sets its local position to zero.
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.blackHole, new UnityEngine.Vector3(0, 0, 1000), UnityEngine.Quaternion.identity);
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        tempGO.AddComponent<UpdateBonus>();
        UpdateBonus tempCompUBC = ((UpdateBonus)(tempGO.GetComponent("UpdateBonus")));
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, UnityEngine.Random.Range(-2, 3), 0);
        // Range(-2,3) gives -2…2, so y is -2.5 to 1.5 and z is 0.03.
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, (UnityEngine.Random.Range(-2, 3) - 0.5f), 0.03f);
        tempCompUBC.Vec3rot = new UnityEngine.Vector3(0, 270, 270);
    }
    
    /// <summary>
    /// Spawns the portal under Bone15 on a random lane. BonusCollisions marks it with item id 4,
    /// between the antibonus ids 1–3 and the score ids 5–8.
    /// </summary>
    public virtual void CreatePortal()
    {
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.Portal, new UnityEngine.Vector3(0, 0, 1000), UnityEngine.Quaternion.identity);
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        tempGO.AddComponent<UpdateBonus>();
        UpdateBonus tempCompUBC = ((UpdateBonus)(tempGO.GetComponent("UpdateBonus")));
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, (UnityEngine.Random.Range(-3, 4) - 0.5f), 0.5f);
        tempCompUBC.Vec3rot = new UnityEngine.Vector3(0, 270, 90);
        tempGO.AddComponent<BonusCollisions>();
        BonusCollisions tempBC = ((BonusCollisions)(tempGO.GetComponent("BonusCollisions")));
        tempBC.gameItemId = 4;
    }
    
    /// <summary>
    /// lType selects the prefab. For any value other than 1–3, tempPrefab stays null.
    /// </summary>
    public virtual void CreateLaserStand(float speed, int lType)
    {
        UnityEngine.GameObject tempPrefab = null;
        if ((lType == 1))
        {
            tempPrefab = this.LaserStandHPrefab;
        }
        if ((lType == 2))
        {
            tempPrefab = this.LaserStandVPrefab;
        }
        if ((lType == 3))
        {
            tempPrefab = this.LaserStandHVPrefab;
        }
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(tempPrefab, new UnityEngine.Vector3(0, 0, 1000), UnityEngine.Quaternion.identity);
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        tempGO.AddComponent<UpdateBonus>();
        UpdateBonus tempCompUBC = ((UpdateBonus)(tempGO.GetComponent("UpdateBonus")));
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, 0, 0);
        tempCompUBC.Vec3rot = new UnityEngine.Vector3(0, -90, -90);
        // UpdateLaserStand is fetched, not added, so the selected prefab must already carry it.
        // Its speed factor and type come from the arguments.
        UpdateLaserStand tempULS = ((UpdateLaserStand)(tempGO.GetComponent("UpdateLaserStand")));
        tempULS.factor = speed;
        tempULS.laserType = lType;
    }
    
    /// <summary>
    /// Builds two copies of a 56×14 textured quad under the scene object "Bone2" with the given
    /// material. The first faces one way, at (90,0,0). The second is flipped, at (-90,0,180). Both
    /// take the same timing values. Both start at local y 27.5, and the Vec3 given to the second
    /// copy's UpdateHologram uses y -27.5.
    /// </summary>
    public virtual void CreateHologram(UnityEngine.Material mat, float st, float sp, float sst)
    {
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.Polygon, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
        tempGO.transform.localScale = new UnityEngine.Vector3(56, 14, 14);
        tempGO.GetComponent<UnityEngine.Renderer>().material = mat;
        tempGO.AddComponent<UpdateHologram>();
        tempGO.transform.parent = UnityEngine.GameObject.Find("Bone2").transform;
        tempGO.transform.localPosition = new UnityEngine.Vector3(20, 27.5f, 7);
        tempGO.transform.localEulerAngles = new UnityEngine.Vector3(90, 0, 0);
        UpdateHologram hologram = ((UpdateHologram)(tempGO.GetComponent("UpdateHologram")));
        hologram.startTime = st;
        hologram.stopPosition = sp;
        hologram.sStartTime = sst;
        hologram.Vec3 = new UnityEngine.Vector3(20, 27.5f, 7);
        hologram.Vec3rot = new UnityEngine.Vector3(90, 0, 0);
        tempGO = UnityEngine.Object.Instantiate(this.Polygon, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
        tempGO.transform.localScale = new UnityEngine.Vector3(56, 14, 14);
        tempGO.GetComponent<UnityEngine.Renderer>().material = mat;
        tempGO.AddComponent<UpdateHologram>();
        tempGO.transform.parent = UnityEngine.GameObject.Find("Bone2").transform;
        tempGO.transform.localPosition = new UnityEngine.Vector3(20, 27.5f, 7);
        tempGO.transform.localEulerAngles = new UnityEngine.Vector3(-90, 0, 180);
        hologram = ((UpdateHologram)(tempGO.GetComponent("UpdateHologram")));
        hologram.startTime = st;
        hologram.stopPosition = sp;
        hologram.sStartTime = sst;
        hologram.Vec3 = new UnityEngine.Vector3(20, -27.5f, 7);
        hologram.Vec3rot = new UnityEngine.Vector3(-90, 0, 180);
    }
    
    /// <summary>
    /// Builds two copies of the congratulations prefab under "Bone2", at local y +27.5 and -27.5
    /// with mirrored rotations. Each shows the current scoreMeter as text. The prefab must have a
    /// TextMesh on its first grandchild, reached through GetChild(0).GetChild(0).
    /// </summary>
    public virtual void CreateCongratulationsHologram(float st, float sp, float sst)
    {
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.holoCongPrefab, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
        tempGO.AddComponent<UpdateHologram>();
        tempGO.transform.parent = UnityEngine.GameObject.Find("Bone2").transform;
        UpdateHologram hologram = ((UpdateHologram)(tempGO.GetComponent("UpdateHologram")));
        UnityEngine.TextMesh tempTM = null;
        tempTM = ((UnityEngine.TextMesh)(tempGO.transform.GetChild(0).GetChild(0).gameObject.GetComponent(typeof(UnityEngine.TextMesh))));
        tempTM.text = scoreMeter.ToString();
        hologram.startTime = st;
        hologram.stopPosition = sp;
        hologram.sStartTime = sst;
        hologram.Vec3 = new UnityEngine.Vector3(45, 27.5f, 7);
        hologram.Vec3rot = new UnityEngine.Vector3(0, 90, 90);
        tempGO = UnityEngine.Object.Instantiate(this.holoCongPrefab, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
        tempGO.AddComponent<UpdateHologram>();
        tempGO.transform.parent = UnityEngine.GameObject.Find("Bone2").transform;
        hologram = ((UpdateHologram)(tempGO.GetComponent("UpdateHologram")));
        tempTM = ((UnityEngine.TextMesh)(tempGO.transform.GetChild(0).GetChild(0).gameObject.GetComponent(typeof(UnityEngine.TextMesh))));
        tempTM.text = scoreMeter.ToString();
        hologram.startTime = st;
        hologram.stopPosition = sp;
        hologram.sStartTime = sst;
        hologram.Vec3 = new UnityEngine.Vector3(45, -27.5f, 7);
        hologram.Vec3rot = new UnityEngine.Vector3(0, 270, 270);
    }
    
    /// <summary>
    /// num is a tier from 1 to 4. It gives item id num + 4 (5–8) and the material named for points
    /// 1, 2, 5 or 10. Any other num keeps the Polygon prefab's own material. The vec2 x becomes the
    /// local y (lane) and the vec2 y becomes the local z (height).
    /// </summary>
    public virtual void CreateBonusIncreaseScore(int num, UnityEngine.Vector2 vec2)
    {
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.Polygon, new UnityEngine.Vector3(0, 0, 1000), UnityEngine.Quaternion.identity);
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        tempGO.AddComponent<UpdateBonus>();
        tempGO.AddComponent<BonusCollisions>();
        UpdateBonus tempCompUBC = ((UpdateBonus)(tempGO.GetComponent("UpdateBonus")));
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, vec2.x, vec2.y);
        tempCompUBC.Vec3rot = new UnityEngine.Vector3(0, 90, 90);
        BonusCollisions tempBC = ((BonusCollisions)(tempGO.GetComponent("BonusCollisions")));
        tempBC.gameItemId = (num + 4);
        if ((num == 1))
        {
            tempGO.GetComponent<UnityEngine.Renderer>().material = increaseScore1;
        }
        else
        {
            if ((num == 2))
            {
                tempGO.GetComponent<UnityEngine.Renderer>().material = increaseScore2;
            }
            else
            {
                if ((num == 3))
                {
                    tempGO.GetComponent<UnityEngine.Renderer>().material = increaseScore5;
                }
                else
                {
                    if ((num == 4))
                    {
                        tempGO.GetComponent<UnityEngine.Renderer>().material = increaseScore10;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// id is used directly as the item id. Ids 1 and 2 get the two antibonus materials and id 3
    /// gets the hammer material. Any other id keeps the prefab's material.
    /// </summary>
    public virtual void CreateAntibonus(int id, UnityEngine.Vector2 vec2)
    {
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.Polygon, new UnityEngine.Vector3(0, 0, 1000), UnityEngine.Quaternion.identity);
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        tempGO.AddComponent<UpdateBonus>();
        tempGO.AddComponent<BonusCollisions>();
        UpdateBonus tempCompUBC = ((UpdateBonus)(tempGO.GetComponent("UpdateBonus")));
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, vec2.x, vec2.y);
        tempCompUBC.Vec3rot = new UnityEngine.Vector3(0, 90, 90);
        BonusCollisions tempBC = ((BonusCollisions)(tempGO.GetComponent("BonusCollisions")));
        tempBC.gameItemId = id;
        if ((id == 1))
        {
            tempGO.GetComponent<UnityEngine.Renderer>().material = AntiBonusMaterial1;
        }
        else
        {
            if ((id == 2))
            {
                tempGO.GetComponent<UnityEngine.Renderer>().material = AntiBonusMaterial2;
            }
            else
            {
                if ((id == 3))
                {
                    tempGO.GetComponent<UnityEngine.Renderer>().material = BonusMaterialHammer;
                }
            }
        }
    }
    
    /// <summary>
    /// A ring at Bone15's origin with no lane offset. The rotation is the same as the tunnel's.
    /// </summary>
    public virtual void CreateRing()
    {
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.RingPrefab, new UnityEngine.Vector3(0, 0, 1000), UnityEngine.Quaternion.identity);
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        tempGO.AddComponent<UpdateBonus>();
        UpdateBonus tempCompUBC = ((UpdateBonus)(tempGO.GetComponent("UpdateBonus")));
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, 0, 0);
        tempCompUBC.Vec3rot = new UnityEngine.Vector3(0, -90, -90);
    }
    
    /// <summary>
    /// A tunnel at Bone15's origin. It uses the same zero offset and rotation as the ring.
    /// </summary>
    public virtual void CreateTonnel()
    {
        UnityEngine.GameObject tempGO = UnityEngine.Object.Instantiate(this.TonnelPrefab, new UnityEngine.Vector3(0, 0, 1000), UnityEngine.Quaternion.identity);
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        tempGO.AddComponent<UpdateBonus>();
        UpdateBonus tempCompUBC = ((UpdateBonus)(tempGO.GetComponent("UpdateBonus")));
        tempCompUBC.Vec3 = new UnityEngine.Vector3(0, 0, 0);
        tempCompUBC.Vec3rot = new UnityEngine.Vector3(0, -90, -90);
    }
    
    /// <summary>
    /// Builds a wall of cubes in one to three rows of 8 slots under an empty parent. It fills the
    /// first `amount` slots, shuffles them, places a cube for each filled slot, and may put a
    /// pickup in an empty slot that has cubes on both sides. If amount is at least the slot count,
    /// every slot is filled.
    /// </summary>
    public virtual void CreateBarrier(int amount, int lines)
    {
        UnityEngine.GameObject tempGO = new UnityEngine.GameObject();
        tempGO.AddComponent<UpdateBlock>();
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        int slot = 0;
        UnityScript.Lang.Array slots = new UnityScript.Lang.Array();
        int range = 0;
        // Row count sets the slot count: 8 for one row, 16 for two, 24 for three. Slot s lies in
        // row s / 8.
        range = 8;
        if ((lines > 1))
        {
            range = 16;
        }
        if ((lines > 2))
        {
            range = 24;
        }
        for (slot = 0; (slot < range); slot += 1)
        {
            if ((slot < amount))
            {
                slots[slot] = 1;
            }
            else
            {
                slots[slot] = 0;
            }
        }
        // The shuffle makes range × 4 random pairwise swaps. An index may be swapped with itself,
        // and the block count never changes.
        for (slot = 0; (slot < (range * 4)); slot += 1)
        {
            int a = 0;
            int b = 0;
            int indexA = 0;
            int indexB = 0;
            indexA = UnityEngine.Random.Range(0, range);
            indexB = UnityEngine.Random.Range(0, range);
            a = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(slots[indexA]);
            b = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(slots[indexB]);
            slots[indexA] = b;
            slots[indexB] = a;
        }
        for (slot = 0; (slot < range); slot += 1)
        {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(slots[slot], 1))
            {
                cube = CreateCube(this.BlockMaterial);
                cube.transform.parent = tempGO.transform;
                // The local y is the slot's position within its row minus 3.5, and the z is the
                // row plus 0.5. Example: slot 10 is in row 1, at y -1.5 and z 1.5.
                cube.transform.localPosition = new UnityEngine.Vector3(0, (slot - 3.5f), 0.5f);
                if ((slot > 7))
                {
                    cube.transform.localPosition = new UnityEngine.Vector3(0, (slot - 11.5f), 1.5f);
                }
                if ((slot > 15))
                {
                    cube.transform.localPosition = new UnityEngine.Vector3(0, (slot - 19.5f), 2.5f);
                }
            }
            // The slots at each row's ends (0, 7, 8, 15, 16, 23) are excluded. This keeps slot-1
            // and slot+1 inside the same row and inside the array.
            if (((((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(slots[slot], 0) && (slot != 0)) && (slot != 7)) && (slot != 8)) && ((slot != 15) && (slot != 16) && (slot != 23))))
            {
                if (((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(slots[(slot - 1)], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(slots[(slot + 1)], 1))))
                {
                    // A gap between two cubes gets a score pickup with odds 1/5 or an antibonus
                    // with odds 1/15. Only the bottom row rolls a score tier; the upper rows
                    // always get tier 1.
                    int pickupRoll = UnityEngine.Random.Range(1, 6);
                    if ((pickupRoll == 1))
                    {
                        int bonusTier = 1;
                        if ((UnityEngine.Random.Range(1, 4) == 1))
                        {
                            bonusTier = 2;
                            if ((UnityEngine.Random.Range(1, 3) == 1))
                            {
                                bonusTier = 3;
                                if ((UnityEngine.Random.Range(1, 4) == 1))
                                {
                                    bonusTier = 4;
                                }
                            }
                        }
                        if ((((slot > -1) && (slot < 8))))
                        {
                            CreateBonusIncreaseScore(bonusTier, new UnityEngine.Vector2((slot - 3.5f), 0.5f));
                        }
                        if ((((slot > 7) && (slot < 16))))
                        {
                            CreateBonusIncreaseScore(1, new UnityEngine.Vector2((slot - 11.5f), 1.5f));
                        }
                        if ((((slot > 15) && (slot < 24))))
                        {
                            CreateBonusIncreaseScore(1, new UnityEngine.Vector2((slot - 19.5f), 2.5f));
                        }
                    }
                    if (((pickupRoll == 2) && (UnityEngine.Random.Range(1, 4) == 1)))
                    {
                        if ((((slot > -1) && (slot < 8))))
                        {
                            // Range(1,4) gives ids 1–3, so the hammer can appear here as well.
                            CreateAntibonus(UnityEngine.Random.Range(1, 4), new UnityEngine.Vector2((slot - 3.5f), 0.5f));
                        }
                        if ((((slot > 7) && (slot < 16))))
                        {
                            CreateAntibonus(UnityEngine.Random.Range(1, 4), new UnityEngine.Vector2((slot - 11.5f), 1.5f));
                        }
                        if ((((slot > 15) && (slot < 24))))
                        {
                            CreateAntibonus(UnityEngine.Random.Range(1, 4), new UnityEngine.Vector2((slot - 19.5f), 2.5f));
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Eight cubes fill lanes -3.5 to 3.5 at height 0.5. Cube i gets phase offset i × offsetf and a
    /// shared factor. Example: offsetf 2.5 gives offsets 0, 2.5, …, 17.5.
    /// </summary>
    public virtual void CreateDynamicWaveBarrier(float offsetf, float factor)
    {
        UnityEngine.GameObject tempGO = new UnityEngine.GameObject();
        tempGO.AddComponent<UpdateBlock>();
        DynamicWaveBarrierElement element;
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        int i = 0;
        for (i = 0; (i < 8); i += 1)
        {
            this.cube = CreateCube(this.BlockMaterial);
            cube.AddComponent<DynamicWaveBarrierElement>();
            element = ((DynamicWaveBarrierElement)(cube.GetComponent("DynamicWaveBarrierElement")));
            element.offset = (i * offsetf);
            element.factor = factor;
            cube.transform.parent = tempGO.transform;
            cube.transform.localPosition = new UnityEngine.Vector3(0, (i - 3.5f), 0.5f);
        }
    }
    
    /// <summary>
    /// Builds `type` cubes at lane 3.5. Cubes 0–2 are side 0, stacked at z 0.5, 1.5 and 2.5. Cubes
    /// 3–5 are side 1 and restart at z 0.5. When type is above 3, every cube is marked doubleSlide.
    /// Example: type 5 gives three side-0 cubes and two side-1 cubes at z 0.5 and 1.5.
    /// </summary>
    public virtual void CreateDynamicSlideBarrier(float factor, int type)
    {
        UnityEngine.GameObject tempGO = new UnityEngine.GameObject();
        tempGO.AddComponent<UpdateBlock>();
        DynamicSlideBarrierElement element;
        PositionObject(tempGO, 15, new UnityEngine.Vector3(0, 0, 0));
        int i = 0;
        for (i = 0; (i < type); i += 1)
        {
            float z = (i + 0.5f);
            this.cube = CreateCube(this.BlockMaterial);
            cube.AddComponent<DynamicSlideBarrierElement>();
            element = ((DynamicSlideBarrierElement)(cube.GetComponent("DynamicSlideBarrierElement")));
            element.factor = factor;
            element.type = type;
            if ((type > 3))
            {
                if ((((i == 0) || (i == 3))))
                {
                    element.doubleSlide = true;
                }
                if ((((i == 1) || (i == 4))))
                {
                    element.doubleSlide = true;
                }
                if ((((i == 2) || (i == 5))))
                {
                    element.doubleSlide = true;
                }
            }
            if ((((i == 0) || (i == 1)) || (i == 2)))
            {
                element.side = 0;
            }
            if ((((i == 3) || (i == 4)) || (i == 5)))
            {
                element.side = 1;
            }
            cube.transform.parent = tempGO.transform;
            if ((i > 2))
            {
                z = (i - 2.5f);
            }
            cube.transform.localPosition = new UnityEngine.Vector3(0, 3.5f, z);
        }
    }
    
    /// <summary>
    /// Makes a primitive cube with the given material, a BlockCollision component and shadows off.
    /// It also overwrites the shared cube field, which every caller then reads back.
    /// </summary>
    public virtual UnityEngine.GameObject CreateCube(UnityEngine.Material material)
    {
        this.cube = UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube);
        cube.GetComponent<UnityEngine.Renderer>().material = material;
        cube.AddComponent<BlockCollision>();
        cube.GetComponent<UnityEngine.Renderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        cube.GetComponent<UnityEngine.Renderer>().receiveShadows = false;
        return cube;
    }
    
    /// <summary>
    /// Looks up the scene object "Bone" + boneNumber by name on every call, so the scene must
    /// contain it. Scale is reset to 1 relative to the new parent, and the vector is applied as a
    /// local position.
    /// </summary>
    public virtual void PositionObject(UnityEngine.GameObject go, int boneNumber, UnityEngine.Vector3 vector)
    {
        UnityEngine.Transform tempTR = UnityEngine.GameObject.Find(("Bone" + boneNumber)).transform;
        go.transform.parent = tempTR;
        go.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        go.transform.localPosition = vector;
    }
}
/// <summary>
/// Holds material, prefab, texture and audio references set in the inspector. Its Start and Update
/// are empty.
/// </summary>
[System.Serializable]
public class GameMaterials : UnityEngine.MonoBehaviour
{
    public UnityEngine.Material holoMatYourdead;
    public UnityEngine.Material holoMatGoodluck;
    public UnityEngine.Material holoMatSkulls;
    public UnityEngine.Material holoMatRejoice;
    public UnityEngine.Material holoMatNotForLong;
    public UnityEngine.Texture screenHammer;
    public UnityEngine.GameObject b90;
    public UnityEngine.GameObject b90r;
    public UnityEngine.GameObject b45;
    public UnityEngine.GameObject b45r;
    public UnityEngine.Material trackGround;
    public UnityEngine.Material trackBorders;
    public UnityEngine.Material emptyMat;
    public UnityEngine.Material bonusFlare;
    public UnityEngine.GameObject decalCrackedAnim;
    public UnityEngine.GameObject blockCracked;
    public UnityEngine.GameObject poly;
    public UnityEngine.GameObject crackDecal;
    public UnityEngine.AudioSource AntibonusSound;
    public UnityEngine.AudioSource BlockCrashSound;
    public UnityEngine.AudioSource BonusSound;
    public UnityEngine.AudioSource CrashSound;
    public UnityEngine.AudioSource LaserSound;
    public UnityEngine.AudioSource SwooshSound;
    public UnityEngine.AudioSource WarpSound;
    public UnityEngine.AudioSource ShieldSound;
    public UnityEngine.AudioSource CoinSound;
    public UnityEngine.AudioSource MainMusic;
    public UnityEngine.AudioSource AntibonusMusic;
    public UnityEngine.AudioSource PortalMusic;
    public UnityEngine.AudioSource GameOverMusic;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
    }
}
/// <summary>
/// Reads its parent's renderer bounds each frame and sets only its own local x from them.
/// </summary>
[System.Serializable]
public class HCPointsPlanePos : UnityEngine.MonoBehaviour
{
    private UnityEngine.TextMesh tm;
    private UnityEngine.GameObject go;
    private float posX;
    
    public virtual void Start()
    {
        // Start requires a parent. The parent is cached as go for the bounds check in Update.
        tm = ((UnityEngine.TextMesh)(this.transform.parent.gameObject.GetComponent(typeof(UnityEngine.TextMesh))));
        go = this.transform.parent.gameObject;
    }
    
    public virtual void Update()
    {
        // Bounds are in world space. Example: a depth of 4 passes the check (14.5 > posX) and sets
        // posX to 4 / 2 + 10.5 = 12.5.
        if ((!((go.GetComponent<UnityEngine.Renderer>().bounds.size.z + 10.5f) <= posX)))
        {
            posX = ((go.GetComponent<UnityEngine.Renderer>().bounds.size.z / 2f) + 10.5f);
        }
        // Vector3 is a struct, so the position is copied, its x changed, and the copy written
        // back.
        UnityEngine.Vector3 tempVec = this.transform.localPosition;
        tempVec.x = posX;
        this.transform.localPosition = tempVec;
    }
}
