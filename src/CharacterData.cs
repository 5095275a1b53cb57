/*
 * Holds one personality trait's settings and applies them to its owning Child once a year. Init
 * stores the child and turns each of the six symbol characters into a handler. After that,
 * NextYear first adds the six starting values to the child, once per instance. It then calls each
 * handler that was set, folding the child's per-year change, adjusted by the trait's cg_ number,
 * into the child's matching all_ total. Neither step does anything while tag_enable is false.
 */
using UnityEngine;
using System;

[System.Serializable]
/// <summary>
/// 人性格系统，记录了人的性格属性，受人影响通过技能道具使性格发生变化
/// </summary>
public class CharacterData {
    /// <summary>
    /// The first argument, passed by ref, is the child's accumulated all_ field and the only value
    /// a handler changes; the second is the child's per-year change and the third the trait's cg_
    /// number.
    /// </summary>
    private delegate void DelCharactor(ref float changeValue, float baseValue, float num);

    /// <summary>
    /// 父类的引用
    /// </summary>
    [NonSerialized]
    private Child child;
    /// <summary>
    /// 性格系统的唯一标记
    /// </summary>
    public int ID;
    /// <summary>
    /// 对应的道具ID
    /// </summary>
    public int itemID;
    /// <summary>
    /// 性格的名字
    /// </summary>
    public string name;
    /// <summary>
    /// 是否启动，只有启用该性格才会影响人
    /// </summary>
    public bool tag_enable;
    /// <summary>
    /// Marks that the init_ values were already added, so later years apply only the yearly change.
    /// </summary>
    private bool tag_addDefault;
    /// <summary>
    /// 性格前期配置的相对应的6种特性值的初始值
    /// </summary>
    public float init_investigative, init_artistic, init_social, init_enterprising, init_conventional, init_realistic;
    /// <summary>
    /// 性格影响人的6种特性的值
    /// </summary>
    public float cg_investigative, cg_artistic, cg_social, cg_enterprising, cg_conventional, cg_realistic;
    /// <summary>
    /// 6种特性值的计算方法的符号
    /// </summary>
    public char cal_symbol_investigative = ' ', cal_symbol_artistic = ' ', cal_symbol_social = ' ',
        cal_symbol_enterprising = ' ', cal_symbol_conventional = ' ', cal_symbol_realistic = ' ';
    
    private event DelCharactor investigativeEvent;
    private event DelCharactor artisticEvent;
    private event DelCharactor socialEvent;
    private event DelCharactor enterprisingEvent;
    private event DelCharactor conventionalEvent;
    private event DelCharactor realisticEvent;

    /// <summary>
    /// A shallow copy with the child link cleared, so the copy needs SetChild or Init before
    /// NextYear; the event fields are copied along with everything else.
    /// </summary>
    public CharacterData Clone() {
        CharacterData copy = (CharacterData)MemberwiseClone();
        copy.child = null;
        return copy;
    }

    /// <summary>
    /// Must run before NextYear, which uses child. Each call adds the handlers again, so calling
    /// Init twice on one instance applies every change twice a year.
    /// </summary>
    public void Init(Child child) {
        SetChild(child);
        SetCharactorEvent();
    }
    public void SetChild(Child child) {
        this.child = child;
    }
    public void NextYear() {
        AddDefalutValue();
        ChangeProperty();
    }
    private void AddDefalutValue() {
        if (tag_enable) {
            if (!tag_addDefault) {
                tag_addDefault = true;
                child.investigative += init_investigative;
                child.artistic += init_artistic;
                child.social += init_social;
                child.enterprising += init_enterprising;
                child.conventional += init_conventional;
                child.realistic += init_realistic;
            }
            else {
                return;
            }
        }
    }
    private void ChangeProperty() {
        if (tag_enable) {
            if (investigativeEvent != null) investigativeEvent(ref child.all_invChangeValue, child.invChangeValue, cg_investigative);
            if (artisticEvent != null) artisticEvent(ref child.all_artChangeValue, child.artChangeValue, cg_artistic);
            if (socialEvent != null) socialEvent(ref child.all_socChangeValue, child.socChangeValue, cg_social);
            if (enterprisingEvent != null) enterprisingEvent(ref child.all_entChangeValue, child.entChangeValue, cg_enterprising);
            if (conventionalEvent != null) conventionalEvent(ref child.all_conChangeValue, child.conChangeValue, cg_conventional);
            if (realisticEvent != null) realisticEvent(ref child.all_reaChangeValue, child.reaChangeValue, cg_realistic);
        }
    }

    /// <summary>
    /// 设置性格对人特性的改变方式
    /// </summary>
    private void SetCharactorEvent() {
        ChooseMethod(ref investigativeEvent, cal_symbol_investigative, cg_investigative);
        ChooseMethod(ref artisticEvent, cal_symbol_artistic, cg_artistic);
        ChooseMethod(ref socialEvent, cal_symbol_social, cg_social);
        ChooseMethod(ref enterprisingEvent, cal_symbol_enterprising, cg_enterprising);
        ChooseMethod(ref conventionalEvent, cal_symbol_conventional, cg_conventional);
        ChooseMethod(ref realisticEvent, cal_symbol_realistic, cg_realistic);
    }
    /// <summary>
    /// '#' adds, '-' subtracts, '*' multiplies and '/' divides; any other character, including the
    /// default space, leaves the event null so ChangeProperty skips that attribute.
    /// </summary>
    private void ChooseMethod(ref DelCharactor del, char symbol, float num) {
        // 符号对类统一处理的方法
        switch (symbol) {
            case '#':
                del += Add;
                break;
            case '-':
                del += Subtraction;
                break;
            case '*':
                del += Multiply;
                break;
            case '/':
                del += Divide;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Example with a per-year change of 2 and num 3: Add puts 5 on the total, Subtraction −1,
    /// Multiply 6 and Divide about 0.67; the per-year value is a copy and stays unchanged.
    /// </summary>
    private void Add(ref float baseValue, float changeValue, float num) {
        changeValue += num;
        baseValue += changeValue;
    }
    private void Subtraction(ref float baseValue, float changeValue, float num) {
        changeValue -= num;
        baseValue += changeValue;
    }
    private void Multiply(ref float baseValue, float changeValue, float num) {
        changeValue *= num;
        baseValue += changeValue;
    }
    private void Divide(ref float baseValue, float changeValue, float num) {
        float value = 1f * changeValue / num;
        baseValue += value;
    }
}
