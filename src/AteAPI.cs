using RobotoolsAPI;

namespace Server
{
    /// <summary>
    /// Test bench (ATE) client: garden set-up, drive motors, LEDs and garden direction.
    /// </summary>
    public class AteAPI : ProtoAPI
    {
        /// <summary>Size of the garden the bench simulates.</summary>
        public enum GardenType { Small, Medium, Large }

        /// <summary>Length of the simulated boundary wire.</summary>
        public enum GardenLength { Short, Long }

        /// <summary>Resistance of the simulated boundary wire.</summary>
        public enum WireThickness { One_ohm = 1, Two_ohm = 2 }

        /// <summary>Direction of one drive motor.</summary>
        public enum MotorDirection { Stop, Forward, Backward }

        public enum AteCommandType : byte
        {
            Config_garden = 1,
            Drive_motors = 2,
            Leds = 3,
            Garden_direction = 4,
            Get_parameters = 5
        }

        public AteAPI()
        {
            Response_info = New_response_info(1, 10);
            Name_parameters(0, "Garden type", "Garden length", "Wire thickness", "Garden open",
                "Left motor direction", "Right motor direction", "Left motor PWM", "Right motor PWM",
                "LED bitmap", "Garden direction");
        }

        /// <summary>Sets up the simulated garden; true when the bench acknowledges.</summary>
        public bool Ate_config_garden(GardenType garden_type, GardenLength garden_length, WireThickness wire_thickness, bool open)
        {
            return Send_words((byte)AteCommandType.Config_garden, (ushort)garden_type, (ushort)garden_length,
                (ushort)wire_thickness, (ushort)(open ? 1 : 0)) != null;
        }

        /// <summary>Drives both motors (directions as MotorDirection, PWM 0-255); true when the bench acknowledges.</summary>
        public bool Drive_motors_enable(byte left_direction, byte right_direction, byte left_pwm, byte right_pwm)
        {
            return Send_words((byte)AteCommandType.Drive_motors, left_direction, right_direction, left_pwm, right_pwm) != null;
        }

        /// <summary>
        /// Sets (state true) or clears the LEDs whose bits are in bit_map (16 LEDs); true when the bench acknowledges.
        /// </summary>
        public bool Open_leds(int bit_map, bool state)
        {
            return Send_words((byte)AteCommandType.Leds, (ushort)bit_map, (ushort)(state ? 1 : 0)) != null;
        }

        /// <summary>Sets the garden direction (true = capsized); true when the bench acknowledges.</summary>
        public bool capsize_garden(bool state)
        {
            return Send_words((byte)AteCommandType.Garden_direction, (ushort)(state ? 1 : 0)) != null;
        }

        /// <summary>Fills Response_info[0] with the bench's state; false without a valid reply.</summary>
        public bool Get_ate_parameters()
        {
            return Get_words((byte)AteCommandType.Get_parameters, Response_info[0].api_parameters);
        }
    }
}
