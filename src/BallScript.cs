/*
 * Shows a love prediction for the selected zodiac sign each time this object is activated, keeping
 * the same text for the rest of the day of the month. OnEnable asks ValidDate whether the entry
 * stored in PlayerPrefs under the name in Game.currentHero was made on today's day of month. If it
 * was not, OnEnable draws a random index, shows that text and writes the index and day into the
 * matching field of MApplication.instance.profile. If it was, GetHoroscopeIndex parses the stored
 * index and the earlier text is shown again. Clicking the object hides it and turns the collider
 * of HoroscopeBall back on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class BallScript : MonoBehaviour
{
    public MButton HoroscopeBall;
    public TextMesh HoroscopeText;

    static Dictionary<string, int> ds;
    
    /// <summary>
    /// The pool of prediction texts. The index into this array is what gets stored, so reordering
    /// or removing entries changes which text a stored index shows.
    /// </summary>
    string[] horoscopes = new string[] { "Вас ждет\nнечто милое и озорное…", "Вас ожидает\nнеобычная поездка", "Вы будете\nвидеть свою половинку\n во всем", "Вас ожидает\nромантическая прогулка", "Вы поймете,\nкто любовь всей\nВашей жизни",
        "Вас ждет\nдомашний сюрприз", "Ваше ложе\nбудет похоже\nна поле боя", "Кто-то будет\nочень сильно волновать\nВаши чувства и эмоции", "Вас ждет\nнеобычное знакомство", "Вам станут\nочевидны многие вещи",
        "Любовь станет\nдля Вас опасной\nтерриторией", "Вы находитесь\nв начале чего-то\nнового", "Вы получите\nдобрый знак", "Мир любимого \nчеловека будет\nвращаться вокруг Вас", "Вас завалят\nподарками",
        "Вас ждет\nсовместный спортивный\nотдых", "У вас в жизни\nвсе будет\nнадвоих", "С Вашей половинкой\nВам будете веселее,\nчем с кем-либо другим", "Кто-то будет\nо Вас очень нежно\nзаботиться", "Сделайте совместные\nфотографии", "Ваша половинка\nбудет для Вас лучшей опорой\n и поддержкой",
        "Вам не придется\nсобирать осколки\nсердца", "Любовь Вас согреет изнутри", "Согревайтесь любовным теплом", "Вам будет с кем подурачиться", "Ваши романтические\nмечты сбудутся", "Вы почувствуете то,\nчто наука объяснить\nпока не в силах", "Возьмите урок танцев\nи увидите, как изменится\nВаша жизнь", "Кто-то ищет путь \nк Вашему сердцу", "Вас ждет \nслучайная встреча", "Вам предстоит \nсделать крупнейшую ставку\nв вашей жизни",
        "За эмоциями\nВы не заметите очевидного", "Вас ожидает\nдолгожданный отпуск", "Ждите необычного\nпризнания в любви", "Вам предстоит\nроман в смсках", "Внимательнее присмотритесь\nк своему окружению", "Кто-то очень ждет\nвстречи с Вами", "Не преувеличивайте\nчужие ошибки", "Вас ожидает большое\nколичество новых знакомств", "Ждите романтический\nтелефонный звонок", "Вы будете скучать\nпо кому-то",
        "Вы влюбитесь\nв начальника.", "Вы полюбите иностранца (иностранку).", "Вам суждено\nиспытать любовь-унижение.", "Вас ожидает\nплатоническая любовь.", "Вы полюбите\nслучайного попутчика.", "Лучше поторопиться,\nиначе счастья\nне видать", "Кое-какие проблемы остались,\nи решать их лучше\nне в одиночку", "Не посвящай никого\nв свои любовные планы,\nи они реализуются.", "Не стоит торопить события\nэто принесет вред", "Не меняй свой курс.",
        "Не пугайся препятствий,\nони сделают результат\nеще более сладким.", "Избегай ссор.\nУвидишь, счастье\nне за горами.", "Через несколько месяцев\nлюбовь вернется.", "Важный совет\nполучишь от окружающих", "Не ограничивай\nсвою свободу,\nиначе в личной жизни\nнаступит хаос.", "Нужно пойти на уступки.\nЗабудь старые обиды", "В твоей жизни пока затишье,\nно впереди ожидается подъем.", "Ты у заветной цели\nили очень близка к ней.", "Определись в желаниях", "Тебя ожидает радостное событие,\nно нужно быть максимально\nдоброжелательной.",
        "Тебе повезет в любви,\nесли сможешь помочь другим.", "Ты не сумеешь правильно\nпонять происходящее,\nпоэтому прислушайся к совету\nдрузей.", "Старайся не принимать\nскоропалительных решений\nскоро наступит ясность.", "Сейчас не время\nдля любовных интриг.", "Прояви смелость\nи решимость.", "Твой лозунг\nтерпение и никакой спешки.", "Если следовать\nвыбранному направлению,\nрезультат превзойд", "Отнесись серьезней\nк любовным желаниям половинки!", "Цените то,\nчто может исчезнуть", "Найдите баланс\nмежду работой и\nлюбовными отношениями",
        "Помогите своей\nполовинке в\nрабочих делах", "Вас будет бросать\nв жар от чувств\nи эмоций", "Не позволяйте стрессу\nослабить страсть", "Забудьте о прошлом\nи откроются\nновые двери" };

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// A click hides this object and re-enables the 2D collider on HoroscopeBall, so that ball can
    /// receive clicks again.
    /// </summary>
    void OnMouseDown()
    {
        gameObject.SetActive(false);
        HoroscopeBall.collider2D.enabled = true;
    }

    /// <summary>
    /// Unity calls this every time the object becomes active, so the choice below is made again on
    /// each showing.
    /// </summary>
    void OnEnable() 
    {
        bool result = ValidDate(Game.currentHero);
        Debug.Log(result);

        if (result)
        {
            // The int overload of Random.Range excludes its maximum, so the index runs from 0 to
            // horoscopes.Length - 1.
            int horoscopeIndex = UnityEngine.Random.Range(0, horoscopes.Length);
            HoroscopeText.text = horoscopes[horoscopeIndex];

            // The stored value is the index and today's day of month joined by a space, for
            // example "12 5" for index 12 on the fifth. ValidDate and GetHoroscopeIndex split it
            // back in that order. A sign name not listed here stores nothing.
            switch (Game.currentHero)
            { 
                case "Aquarius":
                    MApplication.instance.profile.Aquarius = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Aries":
                    MApplication.instance.profile.Aries = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Cancer":
                    MApplication.instance.profile.Cancer = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Capricorn":
                    MApplication.instance.profile.Capricorn = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Gemini":
                    MApplication.instance.profile.Gemini = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Leo":
                    MApplication.instance.profile.Leo = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Libra":
                    MApplication.instance.profile.Libra = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Pisces":
                    MApplication.instance.profile.Pisces = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Scorpio":
                    MApplication.instance.profile.Scorpio = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Taurus":
                    MApplication.instance.profile.Taurus = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Virgo":
                    MApplication.instance.profile.Virgo = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
                case "Sagittarius":
                    MApplication.instance.profile.Sagittarius = horoscopeIndex.ToString() + " " + DateTime.Now.Day.ToString();
                    break;
            }
        }
        else
        {
            // On the same day, the previously stored prediction is shown instead of a new one
            // being drawn.
            int horoscopeIndex = GetHoroscopeIndex(Game.currentHero);
            HoroscopeText.text = horoscopes[horoscopeIndex];
        }
    }

    /// <summary>
    /// Returns true when a new prediction may be drawn, which is when the sign has no entry or the
    /// saved day differs from today. With the entry "12 5" it returns false on day 5 and true on
    /// day 6. Only the day of month is compared, so the same day in another month also counts as
    /// today.
    /// </summary>
    bool ValidDate(string signName) 
    {
        int today = DateTime.Now.Day;
        string entry = PlayerPrefs.GetString(signName);

        if (entry != string.Empty)
        {
            // Split with no arguments breaks on whitespace, which puts the index in parts[0] and
            // the day in parts[1].
            string[] parts = entry.Split();

            int savedDay = Convert.ToInt32(parts[1]);

            if (savedDay == today)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Reads the stored index for the sign from the first part of its entry, and returns -1 when
    /// the sign has no entry.
    /// </summary>
    int GetHoroscopeIndex(string signName) 
    {
        string entry = PlayerPrefs.GetString(signName);

        if (entry != string.Empty)
        {
            string[] parts = entry.Split();

            return Convert.ToInt32(parts[0]);
        }
        return -1;
    }

}
