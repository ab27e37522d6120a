using System.Collections.Generic;
using pellaNo;
using pellaNo.UI;
using pellaNo.Manager;
using UnityEngine;

//#section ChatOptionUIObject

/// <summary>
/// An option the player can choose displayed in chat
/// </summary>
public class StarChatOptionUIObject : gtUIObject{
  #region Types
  //So i wanted to add a chat option type to override the color. I decided to but it here, seems 
  //really clumsy with the way things are currently being used. Might be an update for star 
  //manager in spring

  public enum ChatOptionType{
    Default,
    Green,
    Yellow,
    Blue,
    Orange,
    Red,
    Purple,
    ChatGreen,
    DateRed,
    Locked,
    Champagne,
    Count
  }
  #endregion
  #region Parameters
  
  /// <summary>
  /// Refference to animator
  /// </summary>
  protected Animator m_animator;
  
  /// <summary>
  /// The chat options background
  /// </summary>
  public gtImage mainBackground;
  
  /// <summary>
  /// Overlay color ... changes option color
  /// </summary>
  public gtImage overlay;
  
  /// <summary>
  /// Text bar background ... doesnt change
  /// </summary>
  public gtImage textBarBack;
  
  /// <summary>
  /// Text bar front ... changes bar color
  /// </summary>
  public gtImage textBarFront;
  
  /// <summary>
  /// Option Text
  /// </summary>
  public gtUIText      optionText;
  
  ///<summary>
  ///OverlayButton ..
  ///</summary>
  public gtButton button;

  ///<summary>
  ///Fixed Sized container of the cost icons.
  ///</summary>
  public StarOptionIconContainer costIconContainer;
  
  ///<summary>
  ///Different button backgrounds for different choice types
  ///</summary>
  public GameObject[] buttonBackgrounds;
  
  /// <summary>
  /// <para>Use a default red and green color, otherwise use this method
  //  Chat Options Color Value List - Do not change order, if order is change, the enum will need
  //  to be corrected
  //  0. Light Blue		Color(221,247,254)
  //  1. Light Green	Color(154,242,137) 
  //  2. Light Yellow	Color(219,188,83)
  //  3. Blue			Color(122,166,255)
  //  4. Orange			Color(255,179,104)
  //  5. Red			Color(255,98,104)
  //  6. Purple			Color(192,121,239)
  //  7. Teal			Color(130,250,234)
  //  8. Hot Pink		Color(252,148,204)
  //  9. Gray			Color(167,176,182)
  //  10.Gold           Color(242,233,155)
  // </summary>
  private Color[] chatOptionColours = new Color[] {
       new Color(221f/255, 247f/255, 254f/255),
       new Color(154f/255, 242f/255, 137f/255),
       new Color(219f/255, 188f/255,  83f/255),
       new Color(122f/255, 166f/255, 255f/255),
       new Color(255f/255, 179f/255, 104f/255),
       new Color(255f/255,  98f/255, 104f/255),
       new Color(192f/255, 121f/255, 239f/255),
       new Color(130f/255, 250f/255, 234f/255),
       new Color(252f/255, 148f/255, 204f/255),
       new Color(167f/255, 176f/255, 182f/255),
       new Color(242f/255, 233f/255, 155f/255)
     };
  #endregion
  #region Initialization

  void  Start (){
  }
  
  /// <summary>
  /// Child UI parts are started here so they are set up before styling.
  /// </summary>
  protected override void Init(){
    base.Init();
    
    mainBackground.Start();
    overlay.Start();
    textBarBack.Start();
    textBarFront.Start();
    optionText.Start();
    costIconContainer.Start();
    
        GUI.depth = 1;
    
    m_animator = GetComponent<Animator>();
    
    button.AddCallback(pellaNo.ETouchEvent_Type.Up, OnClick);
    
    // On 2x devices the overlay and bar are doubled in size and halved in scale, so they show at
    // the same screen size with double the pixels.
    if(gtHelpers.GetIs2xDevice()){
      SetRetinaSize();
    }
    
    StyleOption(ChatOptionType.Default);
  }
  
  private void SetRetinaSize(){
    overlay.rectTransform.sizeDelta = overlay.rectTransform.sizeDelta * 2;
    overlay.rectTransform.localScale = Vector2.one/2;
    
    textBarFront.rectTransform.sizeDelta = textBarFront.rectTransform.sizeDelta * 2;
    textBarFront.rectTransform.localScale = Vector2.one/2;
  }
  #endregion
  
  #region Event Handling

  /// <summary>
  /// When the button is clicked raise a click event with this ui object as the source and send aout additional info about this option.
  /// </summary>
  /// <param name="pEvent"></param>
  public void OnClick(gtEvent pEvent){
    var gpEvent = new gtTouchEvent(ETouchEvent_Type.Click, Vector3.zero, gameObject);
    Raise(gpEvent);
  }
  
  #endregion
  #region Method

  /// <summary>
  /// Sets the option text
  /// </summary>
  /// <param name="text"></param>
  public virtual void SetOptionText(string text){
    if(optionText.text == null)
      optionText.Start();
    
    // Variable placeholders in the text are filled in from the variable table.
    optionText.text.text = gtVariableTable.FillInString( text );
  }
  
  /// <summary>
  /// Styles this option from each of its costs
  /// </summary>
  /// <param name="option">The option whose costs are shown.</param>
  public virtual void StyleOption(pellaNo.Manager.ChatOptionData option){
    // Each cost restyles the option in turn, so the last cost sets the final color.
    for(int i = 0; i < option.costs.Count; ++i){
      StyleOption(option.costs[i]);
    }  
  }
  
  /// <summary>
  /// Clears any changes made to the style, back to default
  /// </summary>
  public void ClearStyle(){
    StyleOption(ChatOptionType.Default);
    costIconContainer.ClearCost();
  }
  
  /// <summary>
  /// Unknown cost names reset the style to Default and show no icon.
  /// </summary>
  public void StyleOption(pellaNo.Manager.ChatCostItem costItem, bool clearPrev = false){
    var iconContainer = costIconContainer;
    
    if(costItem.costName == "cash"){
      StyleOption(ChatOptionType.Green);
      iconContainer.SetCost(costItem.costName, costItem.costValue, clearPrev);
    }else if(costItem.costName == "energy"){
      StyleOption(ChatOptionType.Blue);
      iconContainer.SetCost(costItem.costName, costItem.costValue, clearPrev);
    }else if(costItem.costName == "prem"){
      StyleOption(ChatOptionType.Yellow);
      iconContainer.SetCost(costItem.costName, costItem.costValue, clearPrev);
    }else if(costItem.costName == "romance"){
      StyleOption(ChatOptionType.DateRed);
      iconContainer.SetCost(costItem.costName, costItem.costValue, clearPrev);
    }else if(costItem.costName == "social"){
      StyleOption(ChatOptionType.ChatGreen);
      iconContainer.SetCost(costItem.costName, costItem.costValue, clearPrev);
    }else if(costItem.costName == "time"){
      StyleOption(ChatOptionType.Default);
      iconContainer.SetCost(costItem.costName, costItem.costValue, clearPrev);
    }else{
      StyleOption(ChatOptionType.Default);
    }  
  }
  
  /// <summary>
  /// All backgrounds are hidden first. A type past the end of the array, including Count, leaves
  /// every background hidden.
  /// </summary>
  public virtual void StyleOption(ChatOptionType optionType){
    if(buttonBackgrounds == null)
      return;
    
    for(int i = 0; i < buttonBackgrounds.Length; ++i ){
      buttonBackgrounds[i].SetActive(false);
    }
    if((int)optionType >= buttonBackgrounds.Length)
      return;
    
    buttonBackgrounds[(int)optionType].SetActive(true);
  }
  
  public virtual void AddCostIcon(GameObject obj, int xOffset){
    // Offsets the icon horizontally from its current local position, in the container's space.
    obj.transform.parent = costIconContainer.transform;
    obj.transform.localPosition = new Vector2(obj.transform.localPosition.x + xOffset, obj.transform.localPosition.y);
  }
  #endregion
}
