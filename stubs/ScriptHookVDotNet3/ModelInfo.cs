// Stand-in for the game's data about the vehicle models the mod names: display name where it
// differs from the model name, kind (car, big vehicle, motorcycle), and the estimated top
// speed (m/s) and acceleration that GET_VEHICLE_MODEL_ESTIMATED_MAX_SPEED and
// GET_VEHICLE_MODEL_ACCELERATION give. A model outside the table is a car with no data.
using System.Collections.Generic;

namespace GTA
{
	internal sealed class ModelInfo
	{
		internal string Name;
		internal ModelKind Kind;
		internal float MaxSpeed, Acceleration;

		static readonly Dictionary<int, ModelInfo> table = new Dictionary<int, ModelInfo>();
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		const string DisplayNames =
			"asterope=ASTROPE buccaneer2=BUCCANEE2 buccaneer=BUCCANEE buffalo2=BUFFALO02 carbonizzare=CARBONIZ carbonrs=CARBON " +
			"cavalcade=CAVCADE cognoscenti2=COGNOSC2 cognoscenti=COGNOSC cogcabrio=COGCABRI dilettante=DILETTAN dominator=DOMINATO " +
			"dynasty=Dynasty faggio2=FAGGIO faggio=FAGGION feltzer2=FELTZER furoregt=FURORE khamelion=KHAMEL krieger=krieger " +
			"landstalker=LANDSTAL landstalker2=LANDSTLKR2 nightshade=NITESHAD novak=Novak previon=previon rocoto=rocoto btype=ROOSEVELT " +
			"sanchez=SANCHEZ01 schafter2=SCHAFTER schwarzer=SCHWARZE stingergt=STINGERG sugoi=Sugoi swinger=Swinger verlierer2=VERLIER " +
			"winky=winky zion3=zion3 greenwood=Greenwood rhinehart=rhinehart stingertt=stingertt l35=l35 eurosx32=eurosX32 " +
			"chavosv6=chavosv6 coquette6=coquette6 woodlander=woodlander minimus=minimus fmj2=fmj2 club=CLUB coquette4=COQUETTE4 " +
			"penumbra2=PENUMBRA2 seminole2=SEMINOLE2 entity2=ENTITY2";
		const string Motorcycles =
			"akuma avarus bagger bati bati2 bf400 carbonrs cliffhanger daemon defiler diablous double enduro esskey faggio faggio2 " +
			"fcr gargoyle hakuchou hexer innovation lectro manchez manchez2 nemesis pcj reever ruffian sanchez shinobi sovereign " +
			"thrust vader zombiea zombieb powersurge";
		const string BigVehicles = "flatbed towtruck towtruck2";
		/// <summary>name:top speed:acceleration</summary>
		const string Performance =
			"adder:44.3:0.36 zentorno:44.7:0.38 t20:44.9:0.38 osiris:44.2:0.37 cheetah:43.9:0.35 entityxf:44.0:0.36 " +
			"infernus:42.8:0.35 turismor:44.2:0.37 fmj:44.5:0.37 tempesta:44.6:0.38 nero:45.4:0.37 xa21:44.6:0.37 " +
			"italigtb:44.3:0.37 tyrant:45.0:0.38 emerus:45.1:0.38 krieger:45.5:0.39 jester:41.8:0.34 massacro:42.2:0.34 " +
			"comet2:41.6:0.33 carbonizzare:41.5:0.33 banshee2:42.7:0.35 sultan2:41.2:0.34 elegy2:41.3:0.34 " +
			"driftfr36:41.0:0.34 driftyosemite:40.6:0.33 drifteuros:41.4:0.35 driftfuto:40.9:0.34 driftjester:41.7:0.35 " +
			"driftremus:40.8:0.34 drifttampa:41.2:0.34 driftzr350:41.3:0.35 driftnebula:40.5:0.33 " +
			"asea:36.1:0.20 blista:37.3:0.24 emperor:33.0:0.17 panto:35.0:0.22 flatbed:30.0:0.12 towtruck:29.0:0.12";

		static ModelInfo()
		{
			// Only models in this list get a display name. Any other model known to the table
			// shows its upper-cased model name instead, whereas the game reads each model's own
			// display name.
			foreach (string pair in DisplayNames.Split(' '))
			{
				string[] p = pair.Split('=');
				Add(p[0]).Name = p[1];
			}
			foreach (string n in Motorcycles.Split(' ')) Add(n).Kind = ModelKind.Motorcycle;
			foreach (string n in BigVehicles.Split(' ')) Add(n).Kind = ModelKind.Big;
			// Top speed and acceleration exist only for the models listed. Every other model keeps
			// 0 for both, whereas the game's natives return a value for any vehicle model.
			foreach (string row in Performance.Split(' '))
			{
				string[] p = row.Split(':');
				ModelInfo m = Add(p[0]);
				m.MaxSpeed = float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture);
				m.Acceleration = float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		static ModelInfo Add(string name)
		{
			int hash = (int)Model.Joaat(name);
			if (!table.TryGetValue(hash, out ModelInfo m)) table[hash] = m = new ModelInfo { Name = name.ToUpperInvariant() };
			return m;
		}

		internal static ModelInfo Get(int hash) => table.TryGetValue(hash, out ModelInfo m) ? m : null;

		/// <summary>Remembers the name a model was made from, for its display name.</summary>
		internal static void Remember(string name) { names[(int)Model.Joaat(name)] = name; }

		internal static string DisplayName(Model model)
		{
			ModelInfo m = Get(model.Hash);
			if (m != null) return m.Name;
			if (names.TryGetValue(model.Hash, out string n)) return n.ToUpperInvariant();
			foreach (VehicleHash h in System.Enum.GetValues(typeof(VehicleHash)))
				if ((int)h == model.Hash) return h.ToString().ToUpperInvariant();
			return "CARNOTFOUND";
		}
	}
}
