-- Arc Flash database (afl.db): schema and the shipped languages, headings and PPE items.
-- A new install creates afl.db from this file.

CREATE TABLE languages (
    language_id   INTEGER PRIMARY KEY AUTOINCREMENT,
    language_name VARCHAR(50) NOT NULL UNIQUE
);

CREATE TABLE equipment (
    equipment_id                  INTEGER PRIMARY KEY AUTOINCREMENT,
    equipmentid                   VARCHAR(100) NOT NULL UNIQUE,
    hazard_risk_category          VARCHAR(50),
    incident_energy               VARCHAR(50),
    arc_flash_protection_boundary VARCHAR(50),
    vac                           VARCHAR(50),
    vac_condition                 VARCHAR(100),
    limited                       VARCHAR(50),
    restricted                    VARCHAR(50),
    prohibited                    VARCHAR(50),
    comments                      VARCHAR(255),
    project                       VARCHAR(100),
    language_id                   INTEGER,
    is_ac                         INTEGER DEFAULT 1,
    min_arc_rating_ppe            VARCHAR(50),
    working_distance              VARCHAR(50),
    date_of_assessment            VARCHAR(40),
    danger_level                  INTEGER DEFAULT 0,
    show_category                 INTEGER DEFAULT 0
);

-- min_category: the lowest hazard category (1 to 4) that requires the item; NULL or 0 for the
-- items listed under "Others".
CREATE TABLE ppe (
    ppe_id       INTEGER PRIMARY KEY AUTOINCREMENT,
    ppe_name     VARCHAR(100) NOT NULL UNIQUE,
    min_category INTEGER
);

CREATE TABLE equipment_ppe (
    equipment_id INTEGER NOT NULL,
    ppe_id       INTEGER NOT NULL
);

CREATE TABLE string_names (
    string_id   INTEGER PRIMARY KEY AUTOINCREMENT,
    string_name VARCHAR(100) NOT NULL UNIQUE
);

CREATE TABLE strings (
    string_id     INTEGER NOT NULL,
    language_id   INTEGER NOT NULL,
    language_text VARCHAR(255)
);

-- A deleted record takes its PPE links with it.
CREATE TRIGGER equipment_delete AFTER DELETE ON equipment
BEGIN
    DELETE FROM equipment_ppe WHERE equipment_id = OLD.equipment_id;
END;

INSERT INTO languages (language_id, language_name) VALUES (1, 'English');
INSERT INTO languages (language_id, language_name) VALUES (2, 'Spanish (Mexico)');
INSERT INTO languages (language_id, language_name) VALUES (3, 'French (Canada)');

INSERT INTO ppe (ppe_name, min_category) VALUES ('HardHat', 1);
INSERT INTO ppe (ppe_name, min_category) VALUES ('SafetyGlasses', 1);
INSERT INTO ppe (ppe_name, min_category) VALUES ('HearingProtection', 1);
INSERT INTO ppe (ppe_name, min_category) VALUES ('LeatherGloves', 1);
INSERT INTO ppe (ppe_name, min_category) VALUES ('ArcRatedShirtAndPants', 1);
INSERT INTO ppe (ppe_name, min_category) VALUES ('ArcRatedFaceShield', 1);
INSERT INTO ppe (ppe_name, min_category) VALUES ('LeatherFootwear', 2);
INSERT INTO ppe (ppe_name, min_category) VALUES ('ArcFlashSuitHood', 3);
INSERT INTO ppe (ppe_name, min_category) VALUES ('InsulatedTools', NULL);

CREATE TEMP TABLE seed (string_name VARCHAR(100), en VARCHAR(255), es VARCHAR(255), fr VARCHAR(255));
INSERT INTO seed VALUES ('danger', 'DANGER', 'PELIGRO', 'DANGER');
INSERT INTO seed VALUES ('warning', 'WARNING', 'ADVERTENCIA', 'AVERTISSEMENT');
INSERT INTO seed VALUES ('caution', 'CAUTION', 'PRECAUCIÓN', 'ATTENTION');
INSERT INTO seed VALUES ('equipmentid', 'Equipment ID:', 'ID del equipo:', 'ID de l''équipement :');
INSERT INTO seed VALUES ('date_of_assessment', 'Date of Assessment:', 'Fecha de evaluación:', 'Date de l''évaluation :');
INSERT INTO seed VALUES ('flashhazardcategory', 'Flash Hazard Category', 'Categoría de riesgo de arco', 'Catégorie de risque d''arc');
INSERT INTO seed VALUES ('flashprotectionboundary', 'Flash Protection Boundary', 'Límite de protección contra arco', 'Limite de protection contre l''arc');
INSERT INTO seed VALUES ('flashprotection', 'Flash Protection', 'Protección contra arco', 'Protection contre l''arc');
INSERT INTO seed VALUES ('arcflashshockhazard', 'Arc Flash and Shock Hazard', 'Peligro de arco eléctrico y descarga', 'Risque d''arc électrique et de choc');
INSERT INTO seed VALUES ('appropriatepperequired', 'Appropriate PPE Required', 'Se requiere EPP adecuado', 'EPI approprié requis');
INSERT INTO seed VALUES ('limitedapproachboundary', 'Limited Approach Boundary', 'Límite de aproximación limitada', 'Limite d''approche limitée');
INSERT INTO seed VALUES ('incident_energy', 'Incident Energy', 'Energía incidente', 'Énergie incidente');
INSERT INTO seed VALUES ('incident_energy_at', 'cal/cm² at', 'cal/cm² a', 'cal/cm² à');
INSERT INTO seed VALUES ('ppe', 'PPE:', 'EPP:', 'EPI :');
INSERT INTO seed VALUES ('min_arc_rating_ppe', 'Min. Arc Rating of PPE', 'Clasificación mín. de arco del EPP', 'Cote d''arc min. de l''EPI');
INSERT INTO seed VALUES ('prohibitedapproachboundary', 'Prohibited Approach Boundary', 'Límite de aproximación prohibida', 'Limite d''approche interdite');
INSERT INTO seed VALUES ('restrictedapproachboundary', 'Restricted Approach Boundary', 'Límite de aproximación restringida', 'Limite d''approche restreinte');
INSERT INTO seed VALUES ('shockprotection', 'Shock Protection', 'Protección contra descarga', 'Protection contre les chocs');
INSERT INTO seed VALUES ('vacshockhazardwhen', 'VAC shock hazard when', 'VCA peligro de descarga cuando', 'V c.a. risque de choc lorsque');
INSERT INTO seed VALUES ('vdcshockhazardwhen', 'VDC shock hazard when', 'VCD peligro de descarga cuando', 'V c.c. risque de choc lorsque');
INSERT INTO seed VALUES ('HardHat', 'Hard hat', 'Casco', 'Casque de sécurité');
INSERT INTO seed VALUES ('SafetyGlasses', 'Safety glasses', 'Gafas de seguridad', 'Lunettes de sécurité');
INSERT INTO seed VALUES ('HearingProtection', 'Hearing protection', 'Protección auditiva', 'Protection auditive');
INSERT INTO seed VALUES ('LeatherGloves', 'Leather gloves', 'Guantes de cuero', 'Gants de cuir');
INSERT INTO seed VALUES ('ArcRatedShirtAndPants', 'Arc-rated shirt and pants', 'Camisa y pantalón clasificados para arco', 'Chemise et pantalon résistants à l''arc');
INSERT INTO seed VALUES ('ArcRatedFaceShield', 'Arc-rated face shield', 'Careta clasificada para arco', 'Écran facial résistant à l''arc');
INSERT INTO seed VALUES ('LeatherFootwear', 'Leather footwear', 'Calzado de cuero', 'Chaussures de cuir');
INSERT INTO seed VALUES ('ArcFlashSuitHood', 'Arc flash suit hood', 'Capucha de traje contra arco', 'Cagoule de combinaison anti-arc');
INSERT INTO seed VALUES ('InsulatedTools', 'Insulated tools', 'Herramientas aisladas', 'Outils isolés');

INSERT INTO string_names (string_name) SELECT string_name FROM seed;
INSERT INTO strings (string_id, language_id, language_text)
    SELECT n.string_id, 1, s.en FROM seed s JOIN string_names n ON n.string_name = s.string_name;
INSERT INTO strings (string_id, language_id, language_text)
    SELECT n.string_id, 2, s.es FROM seed s JOIN string_names n ON n.string_name = s.string_name;
INSERT INTO strings (string_id, language_id, language_text)
    SELECT n.string_id, 3, s.fr FROM seed s JOIN string_names n ON n.string_name = s.string_name;
DROP TABLE seed;
