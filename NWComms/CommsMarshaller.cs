using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System;

namespace RALRENOR.NavalWar.NWComms
{
    /// <summary>
    /// Turns IMarshallable objects into frames and back. A frame is the object's token and the
    /// payload's length (both 32-bit, little-endian) followed by the payload, which holds the
    /// object's public settable properties in declaration order. Received bytes collect in a
    /// buffer until a whole frame is there, so a frame may arrive in any number of pieces.
    /// </summary>
    public class CommsMarshaller
    {
        #region Tokens and request types

        public enum ObjectTokens
        {
            MarshallableGameControlRequest,
            MarshallableClientInfoRequest,
            MarshallableGameStateInfo,
            MarshallableGameUiControl,
            MarshallableMessageInfo,
            MarshallableMessageString,
            MarshallableBattleDamageReport,
            MarshallableGameInfo,
            MarshallablePlayerInfo,
            MarshallablePositionInfo,
            MarshallableBaseUnitInfo,
            MarshallableGroupInfo,
            MarshallableDetectedUnitInfo,
            MarshallableDetectedGroupInfo,
            MarshallableUnitClass,
            MarshallableWeaponClass,
            MarshallableSensorClass,
            MarshallableGameScenario,
            MarshallableUnitOrder,
            MarshallableUnitMovementOrder,
            MarshallableUnitEngagementOrder,
            SteamClientGetGameServerInfo,
            SteamGameServerInfo,
            SteamClientBeginAuthentication,
            SteamServerPassAuthentication,
            SteamServerExiting,
            ClientLeavingServer
        }

        public enum GameControlRequestType
        {
            SelectScenario,
            SelectCampaign,
            SelectUser,
            SetPlayerName,
            SelectPlayer,
            BattleConfirmation,
            ClientGameStart,
            ServerGameStart,
            ServerGameTerminate,
            TimeCompressionRequest,
            FocusGameView,
            ExitGame,
            UnitWeaponOrders,
            GlobalWeaponOrders,
            FriendOrFoeDesignation,
            DefaultFriendOrFoeDesignation,
            AutomaticEvasion,
            AutomaticActiveSensorResponse,
            AutomaticTimeCompressionOnDetection,
            AutomaticTimeCompressionOnBattleReport,
            AutomaticTimeCompressionOnNoOrder,
            TriggerSignal
        }

        #endregion

        /// <summary>Size of a token on the wire; no frame is shorter.</summary>
        public const int lENUM_SIZE = 4;

        const int HEADER_SIZE = 2 * lENUM_SIZE;

        byte[] _ReceiveBuffer = new byte[4096];
        int _ReceiveStart;
        int _ReceiveEnd;

        #region Framing

        /// <summary>
        /// Returns the frame for the object, or no bytes for no object.
        /// </summary>
        public byte[] SerializeObjectForSending(IMarshallable obj)
        {
            if (obj == null)
                return new byte[0];

            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream, Encoding.UTF8);
            writer.Write((int)obj.ObjectTypeToken);
            writer.Write(0);
            WriteProperties(writer, obj);
            writer.Flush();

            byte[] frame = stream.ToArray();
            BitConverter.TryWriteBytes(new Span<byte>(frame, lENUM_SIZE, 4), frame.Length - HEADER_SIZE);
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(frame, lENUM_SIZE, 4);
            return frame;
        }

        public void AddToReceiveBufferEnd(byte[] data, int length)
        {
            if (_ReceiveEnd + length > _ReceiveBuffer.Length)
            {
                int count = _ReceiveEnd - _ReceiveStart;
                byte[] target = count + length > _ReceiveBuffer.Length
                    ? new byte[Math.Max(2 * _ReceiveBuffer.Length, count + length)]
                    : _ReceiveBuffer;
                Buffer.BlockCopy(_ReceiveBuffer, _ReceiveStart, target, 0, count);
                _ReceiveBuffer = target;
                _ReceiveStart = 0;
                _ReceiveEnd = count;
            }
            Buffer.BlockCopy(data, 0, _ReceiveBuffer, _ReceiveEnd, length);
            _ReceiveEnd += length;
        }

        public bool IsObjectInReceiveBuffer()
        {
            int count = _ReceiveEnd - _ReceiveStart;
            return count >= HEADER_SIZE && count - HEADER_SIZE >= ReadInt(_ReceiveStart + lENUM_SIZE);
        }

        /// <summary>
        /// Takes the next whole frame out of the receive buffer and returns its object; null when
        /// no whole frame is there.
        /// </summary>
        public IMarshallable DeSerializeNextObjectInReceiveBuffer()
        {
            if (!IsObjectInReceiveBuffer())
                return null;

            var token = (ObjectTokens)ReadInt(_ReceiveStart);
            int length = ReadInt(_ReceiveStart + lENUM_SIZE);
            int payloadStart = _ReceiveStart + HEADER_SIZE;
            _ReceiveStart = payloadStart + length;
            if (_ReceiveStart == _ReceiveEnd)
                _ReceiveStart = _ReceiveEnd = 0;

            Type type;
            if (!TokenTypes.TryGetValue(token, out type))
                throw new InvalidDataException("Unknown object token " + (int)token);

            var reader = new BinaryReader(new MemoryStream(_ReceiveBuffer, payloadStart, length, false), Encoding.UTF8);
            var obj = (IMarshallable)Activator.CreateInstance(type, true);
            ReadProperties(reader, obj);
            return obj;
        }

        int ReadInt(int offset)
        {
            return _ReceiveBuffer[offset] | _ReceiveBuffer[offset + 1] << 8 | _ReceiveBuffer[offset + 2] << 16 | _ReceiveBuffer[offset + 3] << 24;
        }

        #endregion

        #region Payload

        static readonly Lazy<Dictionary<ObjectTokens, Type>> _TokenTypes = new Lazy<Dictionary<ObjectTokens, Type>>(FindTokenTypes);
        static readonly ConcurrentDictionary<Type, PropertyInfo[]> _Properties = new ConcurrentDictionary<Type, PropertyInfo[]>();

        static Dictionary<ObjectTokens, Type> TokenTypes
        {
            get { return _TokenTypes.Value; }
        }

        /// <summary>Every IMarshallable class of this library, by the token it reports.</summary>
        static Dictionary<ObjectTokens, Type> FindTokenTypes()
        {
            var types = new Dictionary<ObjectTokens, Type>();
            foreach (Type type in typeof(CommsMarshaller).Assembly.GetTypes())
            {
                if (type.IsClass && !type.IsAbstract && typeof(IMarshallable).IsAssignableFrom(type))
                {
                    var obj = (IMarshallable)Activator.CreateInstance(type, true);
                    types.Add(obj.ObjectTypeToken, type);
                }
            }
            return types;
        }

        static PropertyInfo[] GetProperties(Type type)
        {
            return _Properties.GetOrAdd(type, t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                .OrderBy(p => p.MetadataToken)
                .ToArray());
        }

        static void WriteProperties(BinaryWriter writer, object obj)
        {
            foreach (PropertyInfo property in GetProperties(obj.GetType()))
                WriteValue(writer, property.PropertyType, property.GetValue(obj));
        }

        static void ReadProperties(BinaryReader reader, object obj)
        {
            foreach (PropertyInfo property in GetProperties(obj.GetType()))
                property.SetValue(obj, ReadValue(reader, property.PropertyType));
        }

        static void WriteValue(BinaryWriter writer, Type type, object value)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
            {
                writer.Write(value != null);
                if (value != null)
                    WriteValue(writer, underlying, value);
            }
            else if (type.IsEnum)
                writer.Write(Convert.ToInt32(value));
            else if (type == typeof(string))
            {
                writer.Write(value != null);
                if (value != null)
                    writer.Write((string)value);
            }
            else if (type == typeof(bool))
                writer.Write((bool)value);
            else if (type == typeof(byte))
                writer.Write((byte)value);
            else if (type == typeof(int))
                writer.Write((int)value);
            else if (type == typeof(long))
                writer.Write((long)value);
            else if (type == typeof(ulong))
                writer.Write((ulong)value);
            else if (type == typeof(float))
                writer.Write((float)value);
            else if (type == typeof(double))
                writer.Write((double)value);
            else if (type == typeof(TimeSpan))
                writer.Write(((TimeSpan)value).Ticks);
            else if (type == typeof(DateTime))
                writer.Write(((DateTime)value).ToBinary());
            else if (IsList(type))
            {
                var list = (IList)value;
                writer.Write(list == null ? -1 : list.Count);
                if (list != null)
                {
                    Type itemType = type.GetGenericArguments()[0];
                    foreach (object item in list)
                        WriteValue(writer, itemType, item);
                }
            }
            else if (type.IsClass)
            {
                // 0: none; 1: an object of the declared class; 2: a message, named by its token
                if (value == null)
                    writer.Write((byte)0);
                else if (value.GetType() == type)
                    writer.Write((byte)1);
                else if (value is IMarshallable)
                {
                    writer.Write((byte)2);
                    writer.Write((int)((IMarshallable)value).ObjectTypeToken);
                }
                else
                    throw new NotSupportedException("Cannot marshal a " + value.GetType().Name + " as a " + type.Name);
                if (value != null)
                    WriteProperties(writer, value);
            }
            else
                throw new NotSupportedException("Cannot marshal values of type " + type.Name);
        }

        static object ReadValue(BinaryReader reader, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null)
                return reader.ReadBoolean() ? ReadValue(reader, underlying) : null;
            if (type.IsEnum)
                return Enum.ToObject(type, reader.ReadInt32());
            if (type == typeof(string))
                return reader.ReadBoolean() ? reader.ReadString() : null;
            if (type == typeof(bool))
                return reader.ReadBoolean();
            if (type == typeof(byte))
                return reader.ReadByte();
            if (type == typeof(int))
                return reader.ReadInt32();
            if (type == typeof(long))
                return reader.ReadInt64();
            if (type == typeof(ulong))
                return reader.ReadUInt64();
            if (type == typeof(float))
                return reader.ReadSingle();
            if (type == typeof(double))
                return reader.ReadDouble();
            if (type == typeof(TimeSpan))
                return new TimeSpan(reader.ReadInt64());
            if (type == typeof(DateTime))
                return DateTime.FromBinary(reader.ReadInt64());
            if (IsList(type))
            {
                int count = reader.ReadInt32();
                if (count < 0)
                    return null;
                var list = (IList)Activator.CreateInstance(type);
                Type itemType = type.GetGenericArguments()[0];
                for (int i = 0; i < count; i++)
                    list.Add(ReadValue(reader, itemType));
                return list;
            }
            if (type.IsClass)
            {
                byte kind = reader.ReadByte();
                if (kind == 0)
                    return null;
                Type actual = type;
                if (kind == 2)
                {
                    var token = (ObjectTokens)reader.ReadInt32();
                    if (!TokenTypes.TryGetValue(token, out actual))
                        throw new InvalidDataException("Unknown object token " + (int)token);
                }
                object obj = Activator.CreateInstance(actual, true);
                ReadProperties(reader, obj);
                return obj;
            }
            throw new NotSupportedException("Cannot marshal values of type " + type.Name);
        }

        /// <summary>A copy of the object, down to the objects and lists its properties hold.</summary>
        internal static T Copy<T>(T obj) where T : class
        {
            if (obj == null)
                return null;
            Type type = obj.GetType();
            var stream = new MemoryStream();
            WriteValue(new BinaryWriter(stream, Encoding.UTF8), type, obj);
            stream.Position = 0;
            return (T)ReadValue(new BinaryReader(stream, Encoding.UTF8), type);
        }

        static bool IsList(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        #endregion
    }
}
