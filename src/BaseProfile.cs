/*
 * Persists player settings and progress in Unity PlayerPrefs, one key per property: sound and
 * music switches and volumes, counters such as level, score, rating and gold, per-level star
 * counts, the count of unlocked levels, and a set of named string slots. A getter that finds its
 * key absent writes a default and saves before returning, so reading a value can also write to
 * storage. Every write is followed by save, which flushes PlayerPrefs right away instead of
 * leaving it to application exit. Game and Levels reach these values through
 * MApplication.instance.profile to record stars and to decide which level tiles are playable.
 */
using UnityEngine;

public class BaseProfile
{
    public int maxLevels = 20;

    /// <summary>
    /// Booleans are stored as the int 1 or 0, and a missing key defaults to 1, so sound starts
    /// switched on.
    /// </summary>
    public bool isSound
    {
        get
        {
            if (!PlayerPrefs.HasKey("isSound"))
            {
                PlayerPrefs.SetInt("isSound", 1);
                save();
            }

            return PlayerPrefs.GetInt("isSound") == 1;
        }
        set
        {
            PlayerPrefs.SetInt("isSound", value ? 1 : 0);
            save();
        }
    }
    /// <summary>
    /// Uses the same 1 or 0 encoding as isSound, and music also starts switched on.
    /// </summary>
    public bool isMusic
    {
        get
        {
            if (!PlayerPrefs.HasKey("isMusic"))
            {
                PlayerPrefs.SetInt("isMusic", 1);
                save();
            }

            return PlayerPrefs.GetInt("isMusic") == 1;
        }
        set
        {
            PlayerPrefs.SetInt("isMusic", value ? 1 : 0);
            save();
        }
    }

    /// <summary>
    /// Defaults to 1.0; the setter stores the float exactly as given, with no clamping.
    /// </summary>
    public float soundVolume
    {
        get
        {
            if (!PlayerPrefs.HasKey("soundVolume"))
            {
                PlayerPrefs.SetFloat("soundVolume", 1.0f);
                save();
            }

            return PlayerPrefs.GetFloat("soundVolume");
        }
        set
        {
            PlayerPrefs.SetFloat("soundVolume", value);
            save();
        }
    }

    public float musicVolume
    {
        get
        {
            if (!PlayerPrefs.HasKey("musicVolume"))
            {
                PlayerPrefs.SetFloat("musicVolume", 1.0f);
                save();
            }

            return PlayerPrefs.GetFloat("musicVolume");
        }
        set
        {
            PlayerPrefs.SetFloat("musicVolume", value);
            save();
        }
    }
    /// <summary>
    /// Starts at 15 and cannot be lowered below it: the setter silently ignores any value under 15,
    /// so setting 14 leaves the stored count unchanged, while 20 is stored.
    /// </summary>
    public int elements
    {
        get
        {
            if (!PlayerPrefs.HasKey("elements"))
            {
                PlayerPrefs.SetInt("elements", 15);
                save();
            }

            return PlayerPrefs.GetInt("elements");
        }
        set
        {
            if (value >= 15)
            {
                PlayerPrefs.SetInt("elements", value);
                save();
            }
        }
    }
    /// <summary>
    /// Defaults to 1 on first read; the setter stores any int as given.
    /// </summary>
    public int level
    {
        get
        {
            if (!PlayerPrefs.HasKey("level"))
            {
                PlayerPrefs.SetInt("level", 1);
                save();
            }

            return PlayerPrefs.GetInt("level");
        }
        set
        {
            PlayerPrefs.SetInt("level", value);
            save();
        }
    }
    /// <summary>
    /// rating, score and gold all default to 0 and store any int, negatives included.
    /// </summary>
    public int rating
    {
        get
        {
            if (!PlayerPrefs.HasKey("rating"))
            {
                PlayerPrefs.SetInt("rating", 0);
                save();
            }

            return PlayerPrefs.GetInt("rating");
        }
        set
        {
            PlayerPrefs.SetInt("rating", value);
            save();
        }
    }
    public int score
    {
        get
        {
            if (!PlayerPrefs.HasKey("score"))
            {
                PlayerPrefs.SetInt("score", 0);
                save();
            }

            return PlayerPrefs.GetInt("score");
        }
        set
        {
            PlayerPrefs.SetInt("score", value);
            save();
        }
    }
    public int gold
    {
        get
        {
            if (!PlayerPrefs.HasKey("gold"))
            {
                PlayerPrefs.SetInt("gold", 0);
                save();
            }

            return PlayerPrefs.GetInt("gold");
        }
        set
        {
            PlayerPrefs.SetInt("gold", value);
            save();
        }
    }
    /// <summary>
    /// Stars for level index id live under the key "level" followed by the index, so id 3 uses
    /// "level3". An unseen index is written as 0 and saved, so Levels creates a key for every tile
    /// it draws, whether locked or not.
    /// </summary>
    public int getStars(int id)
    {
        if (!PlayerPrefs.HasKey("level" + id))
        {
            PlayerPrefs.SetInt("level" + id, 0);
            save();
        }

        return PlayerPrefs.GetInt("level" + id);
    }
    /// <summary>
    /// Keeps only the best result: the value is written only when it exceeds the stored one, so a
    /// stored 2 and a new 1 leaves 2. A missing key reads as 0 through GetInt's default, so any
    /// positive first result is stored, while 0 creates no key.
    /// </summary>
    public void setStars(int id, int value)
    {
        if (PlayerPrefs.GetInt("level" + id) < value)
        {
            PlayerPrefs.SetInt("level" + id, value);
            save();
        }
    }
    /// <summary>
    /// How many levels are open, counting from 1; Levels enables tile index i only when i is below
    /// this count.
    /// </summary>
    public int levels
    {
        get
        {
            if (!PlayerPrefs.HasKey("maxLevel"))
            {
                PlayerPrefs.SetInt("maxLevel", 1);
                save();
            }

            return PlayerPrefs.GetInt("maxLevel");
        }
        // The argument is the index of the level to open, and value + 1 is stored so that index
        // falls inside the count. Game passes currentLevel + 1, so finishing index 0 passes 1; the
        // stored 1 is not above it, so 2 is saved and tiles 0 and 1 open. Replaying an earlier
        // level passes a value below the count and changes nothing, so the count never shrinks
        // through this setter.
        set
        {
            if (!PlayerPrefs.HasKey("maxLevel") || levels <= value)
            {
                Debug.Log("save");
                PlayerPrefs.SetInt("maxLevel", value + 1);
                save();
            }
        }
    }

    /// <summary>
    /// Each of these named string slots defaults to string.Empty and stores whatever string it is
    /// given, saving after every write.
    /// </summary>
    public string Aquarius
    {
        get
        {
            if (!PlayerPrefs.HasKey("Aquarius"))
            {
                PlayerPrefs.SetString("Aquarius", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Aquarius");
        }
        set
        {
            PlayerPrefs.SetString("Aquarius", value);
            save();
        }
    }

    public string Aries
    {
        get
        {
            if (!PlayerPrefs.HasKey("Aries"))
            {
                PlayerPrefs.SetString("Aries", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Aries");
        }
        set
        {
            PlayerPrefs.SetString("Aries", value);
            save();
        }
    }

    public string Cancer
    {
        get
        {
            if (!PlayerPrefs.HasKey("Cancer"))
            {
                PlayerPrefs.SetString("Cancer", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Cancer");
        }
        set
        {
            PlayerPrefs.SetString("Cancer", value);
            save();
        }
    }

    public string Capricorn
    {
        get
        {
            if (!PlayerPrefs.HasKey("Capricorn"))
            {
                PlayerPrefs.SetString("Capricorn", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Capricorn");
        }
        set
        {
            PlayerPrefs.SetString("Capricorn", value);
            save();
        }
    }

    public string Gemini
    {
        get
        {
            if (!PlayerPrefs.HasKey("Gemini"))
            {
                PlayerPrefs.SetString("Gemini", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Gemini");
        }
        set
        {
            PlayerPrefs.SetString("Gemini", value);
            save();
        }
    }

    public string Leo
    {
        get
        {
            if (!PlayerPrefs.HasKey("Leo"))
            {
                PlayerPrefs.SetString("Leo", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Leo");
        }
        set
        {
            PlayerPrefs.SetString("Leo", value);
            save();
        }
    }

    public string Libra
    {
        get
        {
            if (!PlayerPrefs.HasKey("Libra"))
            {
                PlayerPrefs.SetString("Libra", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Libra");
        }
        set
        {
            PlayerPrefs.SetString("Libra", value);
            save();
        }
    }

    public string Pisces
    {
        get
        {
            if (!PlayerPrefs.HasKey("Pisces"))
            {
                PlayerPrefs.SetString("Pisces", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Pisces");
        }
        set
        {
            PlayerPrefs.SetString("Pisces", value);
            save();
        }
    }

    public string Scorpio
    {
        get
        {
            if (!PlayerPrefs.HasKey("Scorpio"))
            {
                PlayerPrefs.SetString("Scorpio", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Scorpio");
        }
        set
        {
            PlayerPrefs.SetString("Scorpio", value);
            save();
        }
    }

    public string Taurus
    {
        get
        {
            if (!PlayerPrefs.HasKey("Taurus"))
            {
                PlayerPrefs.SetString("Taurus", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Taurus");
        }
        set
        {
            PlayerPrefs.SetString("Taurus", value);
            save();
        }
    }

    public string Virgo
    {
        get
        {
            if (!PlayerPrefs.HasKey("Virgo"))
            {
                PlayerPrefs.SetString("Virgo", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Virgo");
        }
        set
        {
            PlayerPrefs.SetString("Virgo", value);
            save();
        }
    }

    public string Sagittarius
    {
        get
        {
            if (!PlayerPrefs.HasKey("Sagittarius"))
            {
                PlayerPrefs.SetString("Sagittarius", string.Empty);
                save();
            }

            return PlayerPrefs.GetString("Sagittarius");
        }
        set
        {
            PlayerPrefs.SetString("Sagittarius", value);
            save();
        }
    }

    /// <summary>
    /// Flushes pending PlayerPrefs changes to persistent storage; every setter and every
    /// default-writing getter above calls it straight after writing.
    /// </summary>
    public void save()
    {
        PlayerPrefs.Save();
    }
}
