namespace DataCentral
{
    /// <summary>
    /// 梯形模型
    /// </summary>
    class HatchModel2
	{
		/// <summary>
		/// 敵艦隻資料
		/// </summary>
		LocalData.StageData[] stageDatas;
		
		/// <summary>
		/// 下次投放秒數
		/// </summary>
		float[] nextDropTimes;
		
		/// <summary>
		/// 剩餘數量
		/// </summary>
		int[] remains;
		
		/// <summary>
		/// 敵艦
		/// </summary>
		EnemyModel enemy;
		
		/// <summary>
		/// 桶數
		/// </summary>
		int bucketCount;

		/// <summary>
		/// 是否完成
		/// </summary>
		bool finished;

		/// <summary>
		/// 建構子
		/// </summary>
		public HatchModel2(EnemyModel host, LocalData.StageData[] datas)
		{
			stageDatas = datas;
			Enemy = host;
			// The buckets are set up lazily on the first Update.
			BucketCount = stageDatas.Length;
		}

		#region 屬性

		/// <summary>
		/// 敵人
		/// </summary>
		public EnemyModel Enemy
		{
			get { return enemy; }
			private set { enemy = value; }
		}

		/// <summary>
		/// 桶數
		/// </summary>
		public int BucketCount
		{
			get { return bucketCount; }
			private set { bucketCount = value; }
		}

		/// <summary>
		/// 是否完成
		/// </summary>
		public bool Finished
		{
			get { return finished; }
			private set { finished = value; }
		}
		#endregion

		/// <summary>
		/// 啟動
		/// </summary>
		private void Start()
		{
			nextDropTimes = new float[stageDatas.Length];
			remains = new int[stageDatas.Length];

			for (int i = 0; i < BucketCount; i++)
			{
				nextDropTimes[i] = stageDatas[i].StartDelay;
				remains[i] = stageDatas[i].Count;
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="delta">間隔</param>
		public void Update(float delta)
		{
			//start
			if (nextDropTimes == null)
			{
				Start();
			}

			// This becomes true only if every bucket is empty. A bucket whose count starts at 0
			// never drops anything.
			Finished = true;

			//更新桶
			for (int i = 0; i < BucketCount; i++)
			{
				//桶沒放完
				if (remains[i] != 0)
				{
					// After each attempt the timer gets Interval times a factor in [0.85, about 1.18).
					// For example, Interval = 2 gives 1.7 to 2.37 s. A failed create still waits a full
					// interval before trying again.
					nextDropTimes[i] -= delta;

					//時間到了
					if (nextDropTimes[i] <= 0)
					{
						//放敵軍出來
						if (Visitor.stageData.EnemyManager.CreateEnemy(Enemy,  (EnemyType)stageDatas[i].EnemyType, stageDatas[i].Level, stageDatas[i].PathId))
						{
							//計算剩下數量
							remains[i]--;
						}

						//計算下次時間
						nextDropTimes[i] += stageDatas[i].Interval * (float)(0.85 + Visitor.random.NextDouble() / 3);
					}

					Finished = false;
				}
			}
		}
	}
}
