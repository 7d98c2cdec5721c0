// Stand-in for Unity's Resources: loads the game's data assets from the Resources folder beside the
// build (a ScriptableObject from JSON of its serialized fields, a TextAsset from text, a Texture2D
// from an image), the prefabs the host registers, and a blank placeholder for missing art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();
        internal static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            if (s_Registered.TryGetValue(path, out var registered)) return type.IsInstanceOfType(registered) ? registered : null;
            if (s_Cache.TryGetValue((path, type), out var cached)) return cached;
            // Unlike Unity, whose Resources.Load gives null for a missing asset, this stub gives a
            // blank placeholder when the type is Sprite, Texture2D, Font, AudioClip,
            // RuntimeAnimatorController or AnimationClip, and caches it like a loaded asset.
            Object asset = LoadFile(path, type) ?? Placeholder(path, type);
            if (asset != null) s_Cache[(path, type)] = asset;
            return asset;
        }

        static Object LoadFile(string path, Type type)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Root, path));
            string stem = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            foreach (var file in Directory.GetFiles(dir, stem + ".*"))
            {
                if (Path.GetFileNameWithoutExtension(file) != stem) continue;
                Object asset;
                switch (Path.GetExtension(file).ToLowerInvariant())
                {
                    case ".json" when typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract:
                        var so = ScriptableObject.CreateInstance(type);
                        Populate(so, JsonDocument.Parse(File.ReadAllText(file)).RootElement);
                        asset = so;
                        break;
                    case ".png":
                        byte[] png = File.ReadAllBytes(file);
                        // Only the width and height are read from the PNG header, at byte offsets
                        // 16 and 20. The pixels are not decoded, so the texture is blank, unlike
                        // Unity, which loads the image itself.
                        var texture = new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
                        asset = type == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.one * 0.5f) : texture;
                        break;
                    case ".ttf":
                        // An empty Font: nothing is read from the .ttf file, unlike Unity, which
                        // imports the font data.
                        asset = new Font();
                        break;
                    default:
                        asset = new TextAsset(File.ReadAllText(file));
                        break;
                }
                asset.name = stem;
                if (type.IsInstanceOfType(asset)) return asset;
            }
            return null;
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        static Object Placeholder(string path, Type type)
        {
            Object asset;
            if (type == typeof(Sprite)) asset = Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), Vector2.one * 0.5f);
            else if (type == typeof(Texture2D)) asset = new Texture2D(100, 100);
            else if (type == typeof(Font)) asset = new Font();
            else if (type == typeof(AudioClip)) asset = new AudioClip();
            else if (type == typeof(RuntimeAnimatorController)) asset = new RuntimeAnimatorController();
            else if (type == typeof(AnimationClip)) asset = new AnimationClip();
            else return null;
            asset.name = Path.GetFileName(path);
            return asset;
        }

        /// Sets an object's serialized fields (public or [SerializeField]) from a JSON object, as
        /// JsonUtility does; an asset reference is written as the asset's Resources path.
        internal static void Populate(object target, JsonElement json)
        {
            foreach (var field in Engine.SerializedFields(target.GetType()))
                if (json.TryGetProperty(field.Name, out var value))
                    field.SetValue(target, Read(value, field.FieldType));
        }

        static object Read(JsonElement json, Type type)
        {
            if (json.ValueKind == JsonValueKind.Null) return null;
            if (typeof(Object).IsAssignableFrom(type)) return Load(json.GetString(), type);
            if (type == typeof(string)) return json.GetString();
            if (type == typeof(bool)) return json.GetBoolean();
            if (type.IsEnum) return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt32());
            if (type.IsPrimitive) return Convert.ChangeType(json.GetDouble(), type);
            if (type.IsArray)
            {
                var array = Array.CreateInstance(type.GetElementType(), json.GetArrayLength());
                int i = 0;
                foreach (var item in json.EnumerateArray()) array.SetValue(Read(item, type.GetElementType()), i++);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in json.EnumerateArray()) list.Add(Read(item, type.GetGenericArguments()[0]));
                return list;
            }
            object obj = Activator.CreateInstance(type, true);
            if (!type.IsValueType) Engine.InitSerialized(obj, 1);
            Populate(obj, json);
            return obj;
        }
    }
}
