/*
 * Plain data types for the lobby, with no behaviour: a Loadout holds two Units, each Unit carries
 * a Look and two Ability arrays, and a Look nests SpriteSnapshot, Item and Profile arrays. Every
 * field is public and mutable, and the enums give compact codes for kinds, phases, grades and
 * equipment slots.
 */
using System;
using UnityEngine;

namespace App.Lobby
{
    /// <summary>
    /// Each Min/Max pair gives a lower and an upper bound; nothing here checks that Min is at most
    /// Max.
    /// </summary>
    internal struct Profile
    {
        public string Name;

        public string ObjectName;

        public string MaterialName;

        public Vector3 Origin;

        public float Angle;

        public Vector3 Scale;

        public Color MinColor;

        public Color MaxColor;

        public bool Loop;

        public int MaxParticles;

        public int SimulationSpace;

        public float MinLifetime;

        public float MaxLifetime;

        public float MinSpeed;

        public float MaxSpeed;

        public float MinSize;

        public float MaxSize;

        public bool EmissionEnabled;

        public float MinRate;

        public float MaxRate;

        public float MinDistanceRate;

        public float MaxDistanceRate;

        public bool ShapeEnabled;

        public float ShapeRadius;

        public int SortingLayerId;

        public int SortingOrder;
    }

    /// <summary>
    /// Loadout is a value type, so assigning one copies both Units, but the arrays inside them are
    /// still shared references, so changing an element through one copy changes it for the other.
    /// </summary>
    internal struct Loadout
    {
        public bool IsActive;

        public bool IsReady;

        public Unit Primary;

        public Unit Secondary;
    }

    internal struct Unit
    {
        public Vector3 Position;

        public float Rotation;

        public Vector3 Scale;

        public bool IsClockwise;

        public Look Appearance;

        /// <summary>
        /// Array fields default to null rather than empty, so a new Unit has neither pose list
        /// until one is assigned.
        /// </summary>
        public Ability[] SpritePoses;

        public Ability[] ParticlePoses;
    }

    internal struct Look
    {
        public Color PlanetColor;

        public Color TailColor;

        public string SpriteKey;

        public bool IsHighlighted;

        public Color Accent;

        public bool IsDefault;

        public int Variant;

        public int Index;

        public SpriteSnapshot[] Sprites;

        public Item[] Lines;

        public Profile[] Particles;
    }

    internal struct Item
    {
        public string Name;

        public Vector3 Offset;

        public float Rotation;

        public Vector3 Scale;

        public Color StartColor;

        public Color EndColor;

        public float StartWidth;

        public float EndWidth;

        public int SortingLayerId;

        public int SortingOrder;
    }

    internal struct Ability
    {
        public uint Id;

        public Vector3 Origin;

        public float Rotation;

        public Vector3 Scale;

        public Color Tint;

        public Color MaterialColor;
    }

    internal struct Record
    {
        /// <summary>
        /// Category is byte-backed, so Kind takes one byte and defaults to Alpha.
        /// </summary>
        public Category Kind;

        public string Title;

        public string Summary;

        public Vector3 Anchor;

        public bool IsVisible;
    }

    internal enum Category : byte
    {
        Alpha,
        Beta,
        Gamma,
        Delta,
        Epsilon,
        Zeta,
        Eta
    }

    /// <summary>
    /// Facing and Size keep the default int backing, unlike the byte-backed enums here.
    /// </summary>
    internal enum Facing
    {
        Up,
        Right,
        Down,
        Left
    }

    internal enum Phase : byte
    {
        Begin,
        Middle,
        End
    }

    internal enum Grade : byte
    {
        Low,
        Mid,
        High
    }

    internal enum Size
    {
        Small,
        Medium,
        Large,
        Huge,
        Giant,
        Colossal
    }

    /// <summary>
    /// Numbering starts at 1, so default(Equipment) is 0 and names no member; the values run from
    /// Helmet = 1 to Trinket = 13.
    /// </summary>
    internal enum Equipment : byte
    {
        Helmet = 1,
        Armor,
        Boots,
        Gloves,
        Ring,
        Amulet,
        Belt,
        Cape,
        Shield,
        Weapon,
        Charm,
        Relic,
        Trinket
    }
}
