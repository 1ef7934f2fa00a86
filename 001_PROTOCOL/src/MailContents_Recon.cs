using System.Collections.Generic;
using JsonBattle;
using PROTOCOL.FLATBUFFERS;

/// <summary>
/// A recon report. reconInfo.User is the lord who scouted; reconInfo.EnemyBase is what was found at
/// the target: the target itself first, then the fleets stationed there in support.
/// </summary>
public class MailContents_Recon : IMailContents
{
	public JsonRecon reconInfo;
	private int _diffLevel;

	public MailContents_Recon(MAILCONTENTS contentsBuffer) : base(contentsBuffer)
	{
		if (contentsBuffer.ParamLength > 0)
		{
			reconInfo = fastJSON.JSON.ToObject<JsonRecon>(TKString.BytesString(contentsBuffer.GetParamBytes()));
		}
		if (reconInfo == null)
		{
			reconInfo = new JsonRecon();
		}
		if (reconInfo.EnemyBase == null)
		{
			reconInfo.EnemyBase = new List<RECON_USER>();
		}
	}

	/// <summary>The lord who scouted.</summary>
	public RECON_USER GetAttacker()
	{
		return reconInfo.User;
	}

	/// <summary>Whether this user sent the scout.</summary>
	public bool IsAttacker()
	{
		return reconInfo.User.ID == NrTSingleton<User>.Instance.UID;
	}

	/// <summary>The scouted target; an empty lord when nothing was found.</summary>
	public RECON_USER GetLeader()
	{
		return reconInfo.EnemyBase.Count > 0 ? reconInfo.EnemyBase[0] : default(RECON_USER);
	}

	/// <summary>How many recon levels the target is above the scout (0 to 5), set by the dialog.</summary>
	public void SetDiffLevel(int diffLevel)
	{
		_diffLevel = diffLevel;
	}

	public int GetDiffLevel()
	{
		return _diffLevel;
	}

	public long GetShipCount(long uid)
	{
		return Sum(uid, u => u.ShipCount());
	}

	public long GetSquadronCount(long uid)
	{
		return Sum(uid, u => u.Squadrons != null ? u.Squadrons.Count : 0);
	}

	public long GetArmyCount(long uid)
	{
		return Sum(uid, u => u.UnitCount());
	}

	public long GetMissileCount(long uid)
	{
		return Sum(uid, MissileCount);
	}

	public long GetSupportShipCount()
	{
		return SumSupport(u => u.ShipCount());
	}

	public long GetSupportSquadronCount()
	{
		return SumSupport(u => u.Squadrons != null ? u.Squadrons.Count : 0);
	}

	public long GetSupportArmyCount()
	{
		return SumSupport(u => u.UnitCount());
	}

	private static long MissileCount(RECON_USER user)
	{
		long count = 0;
		if (user.Missiles != null)
		{
			foreach (JsonMissile missile in user.Missiles)
			{
				if (missile != null && missile.Kind > 0) count += missile.Count;
			}
		}
		return count;
	}

	private long Sum(long uid, System.Func<RECON_USER, long> count)
	{
		long sum = 0;
		foreach (RECON_USER user in reconInfo.EnemyBase)
		{
			if (user.ID == uid) sum += count(user);
		}
		return sum;
	}

	/// <summary>Everything found at the target except the target's own.</summary>
	private long SumSupport(System.Func<RECON_USER, long> count)
	{
		long sum = 0;
		for (int i = 1; i < reconInfo.EnemyBase.Count; ++i)
		{
			sum += count(reconInfo.EnemyBase[i]);
		}
		return sum;
	}
}
