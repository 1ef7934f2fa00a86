using System;
using System.Collections.Generic;

namespace JsonBattle
{
	/// <summary>
	/// Body of a recon mail: the scout (User) and what was found at the target (EnemyBase: the
	/// target first, then its supporters).
	/// </summary>
	[Serializable]
	public class JsonRecon
	{
		public RECON_USER User;
		public List<RECON_USER> EnemyBase;
	}
}
