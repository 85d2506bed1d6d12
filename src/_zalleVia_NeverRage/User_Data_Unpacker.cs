/*
 * Copies a user's character data from a received socket event into the entity's IdentityData, with
 * one method per section of the payload. Each method walks a fixed chain of JSON keys under e.data
 * and assigns the leaf to the matching field. Numbers are read through the node's float value, and
 * text through its JSON string with the quotes removed. No method checks that a key exists, so the
 * payload must carry every key path the method reads. The methods are independent and can be
 * called alone or in any order.
 */
namespace _zalleVia_NeverRage
{
    using MelvoLor.Utility;
    using SocketIO;
    using UnityEngine;

    public class User_Data_Unpacker : MonoBehaviour
    {
        /// <summary>
        /// Fills the soul and body location blocks from GAMEWORLD_LOCATION: a zone number plus the
        /// x, y and z of a position and of a rotation for each block. Values are assigned one
        /// component at a time as floats.
        /// </summary>
        public void Unpack_User_Character_Location_Data(Entity entity, SocketIOEvent e)
        {
            #region Character Location Data
            // The soul block comes first. The body block below mirrors it key for key, with
            // BODY_LOCATION in place of SOUL_LOCATION.
            entity.IdentityData.Character.GameWorld_Location.SOUL_LOCATION.Zone_Number =
                   e.data["GAMEWORLD_LOCATION"]["SOUL_LOCATION"]["ZONE_NUMBER"].f;

            // Position is copied one axis at a time from the x, y and z keys of the POSITION
            // object.
            entity.IdentityData.Character.GameWorld_Location.SOUL_LOCATION.position.x =
                   e.data["GAMEWORLD_LOCATION"]["SOUL_LOCATION"]["POSITION"]["x"].f;
            entity.IdentityData.Character.GameWorld_Location.SOUL_LOCATION.position.y =
                   e.data["GAMEWORLD_LOCATION"]["SOUL_LOCATION"]["POSITION"]["y"].f;
            entity.IdentityData.Character.GameWorld_Location.SOUL_LOCATION.position.z =
                   e.data["GAMEWORLD_LOCATION"]["SOUL_LOCATION"]["POSITION"]["z"].f;


            entity.IdentityData.Character.GameWorld_Location.SOUL_LOCATION.rotation.x =
                   e.data["GAMEWORLD_LOCATION"]["SOUL_LOCATION"]["ROTATION"]["x"].f;

            entity.IdentityData.Character.GameWorld_Location.SOUL_LOCATION.rotation.y =
                   e.data["GAMEWORLD_LOCATION"]["SOUL_LOCATION"]["ROTATION"]["y"].f;

            entity.IdentityData.Character.GameWorld_Location.SOUL_LOCATION.rotation.z =
                   e.data["GAMEWORLD_LOCATION"]["SOUL_LOCATION"]["ROTATION"]["z"].f;
            #endregion

            #region Body Location Data
            // Assignments run in order, so if a read below throws, the soul fields above stay
            // updated.
            entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.Zone_Number =
                   e.data["GAMEWORLD_LOCATION"]["BODY_LOCATION"]["ZONE_NUMBER"].f;

            entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.position.x =
                   e.data["GAMEWORLD_LOCATION"]["BODY_LOCATION"]["POSITION"]["x"].f;

            entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.position.y =
                   e.data["GAMEWORLD_LOCATION"]["BODY_LOCATION"]["POSITION"]["y"].f;

            entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.position.z =
                   e.data["GAMEWORLD_LOCATION"]["BODY_LOCATION"]["POSITION"]["z"].f;

           
            entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.rotation.x =
                   e.data["GAMEWORLD_LOCATION"]["BODY_LOCATION"]["ROTATION"]["x"].f;

            entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.rotation.y =
                   e.data["GAMEWORLD_LOCATION"]["BODY_LOCATION"]["ROTATION"]["y"].f;

            entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.rotation.z =
                   e.data["GAMEWORLD_LOCATION"]["BODY_LOCATION"]["ROTATION"]["z"].f;
            #endregion

        }

        /// <summary>
        /// Fills name, title, class and race as quote-stripped text, and rank and level as floats,
        /// all from the IDENTITY object.
        /// </summary>
        public void Unpack_User_Character_Identity_Data(Entity entity, SocketIOEvent e)
        {
            #region Character Identity Data
            // ToString gives the node's JSON text, which keeps the quotes around a string value,
            // so RemoveQuotes is applied before the value is stored.
            entity.IdentityData.Character.Identity.NAME =
                   RemoveQuotes_Utility.RemoveQuotes(e.data["IDENTITY"]["NAME"].ToString());
            entity.IdentityData.Character.Identity.TITLE =
                                  RemoveQuotes_Utility.RemoveQuotes(e.data["IDENTITY"]["TITLE"].ToString());
            // Rank and level are numeric, so they are read through .f with no quote handling.
            entity.IdentityData.Character.Identity.RANK =
                          e.data["IDENTITY"]["RANK"].f;
            entity.IdentityData.Character.Identity.LEVEL =
                          e.data["IDENTITY"]["LEVEL"].f;
            entity.IdentityData.Character.Identity.CLASS =
                                  RemoveQuotes_Utility.RemoveQuotes(e.data["IDENTITY"]["CLASS"].ToString());
            entity.IdentityData.Character.Identity.RACE =
                                  RemoveQuotes_Utility.RemoveQuotes(e.data["IDENTITY"]["RACE"].ToString());
            #endregion


        }
        /// <summary>
        /// Reads constitution, strength, dexterity, wisdom and charisma from ABILITY_SCORE, each as
        /// a float.
        /// </summary>
        public void Unpack_User_Character_Ability_Score_Data(Entity entity, SocketIOEvent e)
        {
            #region Character Ability Score Data
            // Like every numeric read in this class, each score comes from the node's float value,
            // so whole numbers also arrive as floats.
            entity.IdentityData.Character.AbilityScore.CONSTITUTION =
                        e.data["ABILITY_SCORE"]["CONSTITUTION"].f;
            entity.IdentityData.Character.AbilityScore.STRENGTH =
                        e.data["ABILITY_SCORE"]["STRENGTH"].f;
            entity.IdentityData.Character.AbilityScore.DEXTERITY =
                        e.data["ABILITY_SCORE"]["DEXTERITY"].f;
            entity.IdentityData.Character.AbilityScore.WISDOM =
                        e.data["ABILITY_SCORE"]["WISDOM"].f;
            entity.IdentityData.Character.AbilityScore.CHARISMA =
                        e.data["ABILITY_SCORE"]["CHARISMA"].f;
                           
        }

        #endregion

        /// <summary>
        /// Fills the body's name, size, ID and color from the BODY object as quote-stripped text;
        /// SIZE and ID are kept as text as well.
        /// </summary>
        public void Unpack_User_Character_Body_Identity_Data(Entity entity, SocketIOEvent e)
        {
            #region Body Identity Data
            entity.IdentityData.Character.Body.NAME =
            RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["NAME"].ToString());
            entity.IdentityData.Character.Body.SIZE =
            RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["SIZE"].ToString());
            entity.IdentityData.Character.Body.ID =
           RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["ID"].ToString());
            entity.IdentityData.Character.Body.COLOR =
           RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["COLOR"].ToString());
            #endregion

        }

        /// <summary>
        /// Reads oxygen and encumbrance from BODY.ENDURANCE as floats.
        /// </summary>
        public void Unpack_User_Character_Body_Endurance_Data(Entity entity, SocketIOEvent e)
        {
            #region Body Endurance Data
            entity.IdentityData.Character.Body.Endurance.OXYGEN =
                e.data["BODY"]["ENDURANCE"]["OXYGEN"].f;
            entity.IdentityData.Character.Body.Endurance.ENCUMBRANCE =
                e.data["BODY"]["ENDURANCE"]["ENCUMBRANCE"].f;
            #endregion
        }

        /// <summary>
        /// Reads walk and run speed from BODY.MOVEMENT_STATS as floats into the lower-case fields
        /// of MOVEMENT_STATS.
        /// </summary>
        public void Unpack_User_Character_Body_Movement_Data(Entity entity, SocketIOEvent e)
        {
            #region Body Movement Stats Data
            entity.IdentityData.Character.Body.MOVEMENT_STATS.walk_Speed =
                e.data["BODY"]["MOVEMENT_STATS"]["WALK_SPEED"].f;
            entity.IdentityData.Character.Body.MOVEMENT_STATS.run_Speed =
                e.data["BODY"]["MOVEMENT_STATS"]["RUN_SPEED"].f;
            #endregion

        }

        /// <summary>
        /// Fills the head's name, ID, size and color from BODY.HEAD as quote-stripped text, using
        /// the same four keys the body method reads one level up.
        /// </summary>
        public void Unpack_User_Character_Head_Identity_Data(Entity entity, SocketIOEvent e)
        {

            #region Head Identity Data

            entity.IdentityData.Character.Body.Head.NAME = RemoveQuotes_Utility
                .RemoveQuotes(e.data["BODY"]["HEAD"]["NAME"].ToString());
            entity.IdentityData.Character.Body.Head.ID = RemoveQuotes_Utility
                .RemoveQuotes(e.data["BODY"]["HEAD"]["ID"].ToString());
            entity.IdentityData.Character.Body.Head.SIZE = RemoveQuotes_Utility
                .RemoveQuotes(e.data["BODY"]["HEAD"]["SIZE"].ToString());
            entity.IdentityData.Character.Body.Head.COLOR = RemoveQuotes_Utility
                .RemoveQuotes(e.data["BODY"]["HEAD"]["COLOR"].ToString());
            #endregion
        }

        /// <summary>
        /// Reads fourteen recovery speeds from BODY.HEAD.RECOVERY as floats, each from the key of
        /// the same name. Every key string must match the payload's key exactly, spelling included.
        /// </summary>
        public void Unpack_User_Character_Head_Recovery_Data(Entity entity, SocketIOEvent e)
        {
            #region Head Recovery Data
            // The speeds are assigned in the listed order, so a failing read stops the method with
            // the earlier speeds already stored.
            entity.IdentityData.Character.Body.Head.Recovery.CHARM_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["CHARM_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.CRIPPLE_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["CRIPPLE_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.FALL_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["FALL_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.FEAR_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["FEAR_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.GRAB_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["GRAB_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.INTERRUPT_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["INTERRUPT_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.PATRIFY_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["PATRIFY_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.POLYMORPH_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["POLYMORPH_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.ROOT_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["ROOT_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.SILENCE_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["SILENCE_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.SLOW_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["SLOW_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.STUN_RECORVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["STUN_RECORVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.STASIS_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["STASIS_RECOVERY_SPEED"].f;
            entity.IdentityData.Character.Body.Head.Recovery.TAUNT_RECOVERY_SPEED =
                e.data["BODY"]["HEAD"]["RECOVERY"]["TAUNT_RECOVERY_SPEED"].f;
            #endregion

        }

        /// <summary>
        /// Fills six hair fields from BODY.HEAD.HAIR, all as quote-stripped text. TIME_ACQUIRED and
        /// AGE are included and are not parsed into numbers or times.
        /// </summary>
        public void Unpack_User_Character_Head_Hair_Data(Entity entity, SocketIOEvent e)
        {
            #region Head Hair Data
            entity.IdentityData.Character.Body.Head.Head_Hair.NAME =
                RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["HEAD"]["HAIR"]["NAME"].ToString());
            entity.IdentityData.Character.Body.Head.Head_Hair.ID =
                RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["HEAD"]["HAIR"]["ID"].ToString());
            entity.IdentityData.Character.Body.Head.Head_Hair.SIZE =
                RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["HEAD"]["HAIR"]["SIZE"].ToString());
            entity.IdentityData.Character.Body.Head.Head_Hair.COLOR =
                RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["HEAD"]["HAIR"]["COLOR"].ToString());
            entity.IdentityData.Character.Body.Head.Head_Hair.TIME_ACQUIRED =
                RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["HEAD"]["HAIR"]["TIME_ACQUIRED"].ToString());
            entity.IdentityData.Character.Body.Head.Head_Hair.AGE =
                RemoveQuotes_Utility.RemoveQuotes(e.data["BODY"]["HEAD"]["HAIR"]["AGE"].ToString());

            #endregion
        }
    }

}
