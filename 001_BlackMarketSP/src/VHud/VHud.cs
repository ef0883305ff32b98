/*
 * Keeps a static list of vehicle records, filled once from the text file when the class is first
 * used, and a dictionary from live vehicle handles to their records. AutoSaveVehicle adds or
 * refreshes a record and UntrackVehicle removes one, and each rewrites the whole file through
 * Save. Records read at start have no Handle and sit only in the list, so UntrackVehicle reaches
 * only vehicles passed to AutoSaveVehicle in this session.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;

namespace VHud
{
    /// <summary>
    /// The player's own vehicles: the dealerships record what they sell, SellVehicle untracks what it buys back, and
    /// MileageV asks whether a vehicle is the player's. The records are kept in a file.
    /// </summary>
    public static class VHud
    {
        public class VehicleRecord
        {
            public Vehicle Handle;
            public int Model;
            public Vector3 Position;
            public float Heading;
        }

        const string DatabaseFile = @"scripts\VHud\OwnedVehicles.txt";

        public static Dictionary<Vehicle, VehicleRecord> AttachedVehicles = new Dictionary<Vehicle, VehicleRecord>();
        /// <summary>
        /// Static initializers run in declaration order on first use of the class. If the file
        /// holds a malformed number, Load throws there and the class fails to initialize.
        /// </summary>
        public static List<VehicleRecord> VehicleDatabase = Load();

        public static void AutoSaveVehicle(Vehicle vehicle)
        {
            if (vehicle == null || !vehicle.Exists()) return;
            if (!AttachedVehicles.TryGetValue(vehicle, out var record))
            {
                record = new VehicleRecord { Handle = vehicle };
                AttachedVehicles[vehicle] = record;
                VehicleDatabase.Add(record);
            }
            record.Model = vehicle.Model.Hash;
            record.Position = vehicle.Position;
            record.Heading = vehicle.Heading;
            Save();
        }

        public static void UntrackVehicle(Vehicle vehicle)
        {
            if (vehicle == null || !AttachedVehicles.TryGetValue(vehicle, out var record)) return;
            AttachedVehicles.Remove(vehicle);
            VehicleDatabase.Remove(record);
            Save();
        }

        static void Save()
        {
            // Writes one line per record as Model;X;Y;Z;Heading, e.g. "123;1.5;-2;30.25;90".
            // Floats use the invariant culture so that Load can parse them back.
            File.WriteAllLines(DatabaseFile, VehicleDatabase.Select(r => string.Join(";", r.Model, FormatInvariant(r.Position.X), FormatInvariant(r.Position.Y), FormatInvariant(r.Position.Z), FormatInvariant(r.Heading))));
        }

        static string FormatInvariant(float value) => value.ToString(CultureInfo.InvariantCulture);

        static List<VehicleRecord> Load()
        {
            var records = new List<VehicleRecord>();
            if (!File.Exists(DatabaseFile)) return records;
            foreach (var line in File.ReadAllLines(DatabaseFile))
            {
                var p = line.Split(';');
                // Lines with fewer than five fields are skipped; fields past the fifth are
                // ignored.
                if (p.Length < 5) continue;
                float X(int i) => float.Parse(p[i], CultureInfo.InvariantCulture);
                records.Add(new VehicleRecord { Model = int.Parse(p[0]), Position = new Vector3(X(1), X(2), X(3)), Heading = X(4) });
            }
            return records;
        }
    }
}
